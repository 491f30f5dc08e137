/*
 * Runs the in-game HUD: it localises the pause and loading panel labels at start and handles the
 * pause, resume, replay, next, home, steering mode and light buttons. Pausing hides the truck
 * object and swaps the small banner for the large one. After 50 ms it also sets Time.timeScale to
 * 0 and requests an ad through Ads_Manager, and resuming reverses these steps. Time.timeScale is
 * the shared state: Awake, resume and replay set it back to 1, and Update accepts Escape as pause
 * only while it is 1. Ad calls depend on the string Ads_Manager.GGInt.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayUI : MonoBehaviour {

    public GameObject pausePanel,steerBtn, loadingPanel;
    public bool isLightOn = true;
    public Button TiltSteerTouch,lightBtn;
    public Sprite a,b,Tilt,Steer,Touch;
    bool adFlag;
    int steerMode;
    public static bool IsNextLevelButtonClick;

    public GameObject truckremove;


    void Awake()
    {
        // Time.timeScale keeps its value across scene loads and ShowVideoAd sets it to 0, so it is
        // set back to 1 before this scene runs.
        Time.timeScale = 1;
        HideLargeBanner();
    }
    //替换游戏文字
    public void playingUI()
    {
        // Passing true includes inactive children, so labels on a hidden panel are found too; the
        // array also holds the panel's own transform. Matches are exact and case-sensitive, so
        // only the texts HOME, RESTART, RESume and PAUSE are replaced with Chinese text.
        Transform[] Text_Array = pausePanel.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < Text_Array.Length; i++)
        {
            Debug.Log("游戏暂停界面1" + Text_Array[i].name + i);
            if (Text_Array[i].GetComponent<Text>()!=null)
            {
                Debug.Log("文本" + Text_Array[i].GetComponent<Text>().text);
                if (Text_Array[i].GetComponent<Text>().text== "HOME")
                {
                    Text_Array[i].GetComponent<Text>().text = "主菜单";
                }
                if (Text_Array[i].GetComponent<Text>().text == "RESTART")
                {
                    Text_Array[i].GetComponent<Text>().text = "重玩";
                }
                if (Text_Array[i].GetComponent<Text>().text == "RESume")
                {
                    Text_Array[i].GetComponent<Text>().text = "继续";
                }
                if (Text_Array[i].GetComponent<Text>().text == "PAUSE")
                {
                    Text_Array[i].GetComponent<Text>().text = "暂停";
                }
            }
        }
        // Same pass over the loading panel, replacing only the exact text Loading...
        Transform[] Text_loadingArray = loadingPanel.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < Text_loadingArray.Length; i++)
        {
            Debug.Log("游戏加载界面1" + Text_loadingArray[i].name + i);
            if (Text_loadingArray[i].GetComponent<Text>() != null)
            {
                Debug.Log("文本" + Text_loadingArray[i].GetComponent<Text>().text);
                if (Text_loadingArray[i].GetComponent<Text>().text == "Loading...")
                {
                    Text_loadingArray[i].GetComponent<Text>().text = "加载中...";
                }
            }
        }
    }
    void Start()
    {
        playingUI();
        ShowSmallBanner();
    }

    public void OnPauseClick()
    {
        // The truck object stays hidden for the whole pause and is shown again in OnResumeClick.
        truckremove.SetActive(false);
        pausePanel.SetActive(true);
        PauseAD();
        HideSmallBanner();
        ShowLargeBanner();
        // Invoke counts scaled time, so this fires while the game still runs at timeScale 1;
        // ShowVideoAd then sets it to 0, which is what freezes gameplay.
        Invoke("ShowVideoAd", 0.050f);
        
    }
    void Update()
    {
        // The timeScale check stops Escape from opening the pause again once ShowVideoAd has
        // frozen time.
        if (Time.timeScale==1&& Input.GetKeyDown(KeyCode.Escape)) {
            OnPauseClick();
        }
    }
    void Time_Scale()
    {
        Time.timeScale = 1;
    }
    public void OnResumeClick()
    {
        Time.timeScale = 1;
        // A ShowVideoAd (50 ms) still pending after a quick resume would set time to 0 again, and
        // the second reset at 80 ms counts scaled time, so it would never fire: the call is cancelled.
        CancelInvoke("ShowVideoAd");
        Invoke("Time_Scale", 0.080f);
        truckremove.SetActive(true);
        pausePanel.SetActive(false);
        HideLargeBanner();
        ShowSmallBanner();
    }
    public void GamePlay()
    {
        Application.LoadLevel("GamePlay");
    }
    void ShowLargeBanner()
    {
        Ads_Manager.Instance.ShowAdmob_LargetopBanner();
    }
    void ShowSmallBanner()
    {
        Ads_Manager.Instance.ShowAdmobBanner();
    }
    void HideSmallBanner()
    {
        Ads_Manager.Instance.HideAdmobBanner();
    }
    void HideLargeBanner()
    {
        Ads_Manager.Instance.HideAdmob_LargetopBanner();
    }
    void ShowVideoAd()
    {
        // Time is stopped before the ad is requested, so the game stays frozen behind the pause
        // panel until OnResumeClick sets it back to 1.
        Time.timeScale = 0;        
        Ads_Manager.Instance.ShowUnity_ElseAdmob();
    }
    public void onrply()
    {
        // Reset before loading because timeScale carries into the reloaded scene; the load goes
        // through Invoke, so it runs after this handler returns and after the loading panel is
        // switched on.
        Time.timeScale = 1;
        loadingPanel.SetActive(true);
        Invoke("GamePlay", 0);

    }
    public void onNextBtnClick()
    {
        // Static, so the flag outlives the load of MainMenu; nothing in this class sets it back to
        // false.
        IsNextLevelButtonClick = true;
        loadingPanel.SetActive(true);
        Application.LoadLevel("MainMenu");
    }

    public void onHomeBtnClick()
    {
        loadingPanel.SetActive(true);
        Application.LoadLevel("MainMenu");
     
    }
    public void OnTitlSteertouchClick()
    {

        // steerMode cycles 0→1→2→0, showing Tilt, Touch, then Steer. It starts at 0, so the first
        // click shows Tilt.
        if (steerMode == 0)
        {

            TiltSteerTouch.image.sprite = Tilt;
            steerMode++;
        }
        else if (steerMode == 1)
        {

            TiltSteerTouch.image.sprite = Touch;
            steerMode++;
        }
        else if (steerMode == 2) {

            TiltSteerTouch.image.sprite = Steer;
            steerMode = 0;
        }
        SteertouchAD();
    }
    public void PauseAD()
    {
        // GGInt is compared as a string, so any value other than the exact strings 1 to 4 skips
        // the ad call.
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            Ads_Manager.Instance.AllGGTimeChaPin();
        }
    }
    public void SteertouchAD()
    {
        if (Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            // The stored value flips between 0 and 1 on each click and persists between sessions,
            // so the ad runs on every second click. Example: from 0, the first click stores 1, and
            // the second calls AllGGTimeChaPin and stores 0.
            if (PlayerPrefs.GetInt("Steertouch", 0) == 0)
            {
                PlayerPrefs.SetInt("Steertouch", 1);
            }
            else if (PlayerPrefs.GetInt("Steertouch", 0) == 1)
            {
                Ads_Manager.Instance.AllGGTimeChaPin();
                PlayerPrefs.SetInt("Steertouch", 0);
            }
        }
    }
    
    public void onLightBtnClick()
    {
        // Each click flips isLightOn and shows sprite a for on and b for off; with the default of
        // true, the first click shows b.
        if (!isLightOn)
        {
            lightBtn.image.sprite = a;
            isLightOn = true;
        }
        else
        {

            lightBtn.image.sprite = b;
            isLightOn = false;
           
        }
    }

    public void OnLevelCompleteReplay()
    {
        // Steps the saved Level down by one for values 2 to 25, so 7 becomes 6; a value of 1, a
        // missing key (read as 0) or anything above 25 is left as it is. Unlike onrply, this does
        // not reset timeScale.
        if (PlayerPrefs.GetInt("Level") == 2)                PlayerPrefs.SetInt("Level", 1);
        else if (PlayerPrefs.GetInt("Level") == 3)           PlayerPrefs.SetInt("Level", 2);
        else if (PlayerPrefs.GetInt("Level") == 4)           PlayerPrefs.SetInt("Level", 3);
        else if (PlayerPrefs.GetInt("Level") == 5)           PlayerPrefs.SetInt("Level", 4);
        else if (PlayerPrefs.GetInt("Level") == 6)           PlayerPrefs.SetInt("Level", 5);
        else if (PlayerPrefs.GetInt("Level") == 7)           PlayerPrefs.SetInt("Level", 6);
        else if (PlayerPrefs.GetInt("Level") == 8)           PlayerPrefs.SetInt("Level", 7);
        else if (PlayerPrefs.GetInt("Level") == 9)           PlayerPrefs.SetInt("Level", 8);
        else if (PlayerPrefs.GetInt("Level") == 10)          PlayerPrefs.SetInt("Level", 9);
        else if (PlayerPrefs.GetInt("Level") == 11)          PlayerPrefs.SetInt("Level", 10);
        else if (PlayerPrefs.GetInt("Level") == 12)          PlayerPrefs.SetInt("Level", 11);
        else if (PlayerPrefs.GetInt("Level") == 13)          PlayerPrefs.SetInt("Level", 12);
        else if (PlayerPrefs.GetInt("Level") == 14)          PlayerPrefs.SetInt("Level", 13);
        else if (PlayerPrefs.GetInt("Level") == 15)          PlayerPrefs.SetInt("Level", 14);
        else if (PlayerPrefs.GetInt("Level") == 16)          PlayerPrefs.SetInt("Level", 15);
        else if (PlayerPrefs.GetInt("Level") == 17)          PlayerPrefs.SetInt("Level", 16);
        else if (PlayerPrefs.GetInt("Level") == 18)          PlayerPrefs.SetInt("Level", 17);
        else if (PlayerPrefs.GetInt("Level") == 19)          PlayerPrefs.SetInt("Level", 18);
        else if (PlayerPrefs.GetInt("Level") == 20)          PlayerPrefs.SetInt("Level", 19);
        else if (PlayerPrefs.GetInt("Level") == 21)          PlayerPrefs.SetInt("Level", 20);
        else if (PlayerPrefs.GetInt("Level") == 22)          PlayerPrefs.SetInt("Level", 21);
        else if (PlayerPrefs.GetInt("Level") == 23)          PlayerPrefs.SetInt("Level", 22);
        else if (PlayerPrefs.GetInt("Level") == 24)          PlayerPrefs.SetInt("Level", 23);
        else if (PlayerPrefs.GetInt("Level") == 25)          PlayerPrefs.SetInt("Level", 24);
        loadingPanel.SetActive(true);
        Application.LoadLevel("GamePlay");
    }
}
