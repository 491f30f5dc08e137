/*
 * Runs the main menu scene: on load it adjusts the UI layout, swaps certain English labels for
 * fixed replacement text, restores the mute state, and marks level 0 as unlocked. It then moves
 * the player through the main menu, truck colour selection and a three-page level selection.
 * Progress is kept in PlayerPrefs: UnlockLevelN for levels, ColorCarN for colours, ColorInt for
 * the chosen colour, Sound for mute, and ColorsPanel and LevelPanel as visit counters for ads. The
 * string Ads_Manager.GGInt picks the mode. In modes 2, 3 and 4, locked levels and colours are
 * unlocked through an Ads_Manager callback, and most modes also show interstitials every few panel
 * visits.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Audio;
using System.Collections.Generic;

public class MenuManager : MonoBehaviour
{
    public GameObject MainMenuPanel;
    public GameObject loadingPanel;
    public GameObject ColorSelectionPanel;
    public GameObject LevelPanel;
    public GameObject LevelPanel1;
    public GameObject SettingPanel;
    public GameObject nextbtn;
    public GameObject backbtn;
    /// <summary>
    /// Rotated by SwitchAdIcons so that one icon is active at a time; _length caches its size in
    /// Awake and currentIcon is the index to show next.
    /// </summary>
    public GameObject[] adIcons;
    private int _length;
    private int currentIcon;
    public GameObject LevelPanel2;
    public GameObject LevelPanel3;
    /// <summary>
    /// Its exposed "Music" parameter is set to -80 for muted and 0 for audible, both here and in
    /// Awake from the saved Sound value.
    /// </summary>
    public AudioMixer audi;
    public Button sound;
    public Sprite soundOn, soundOff;
    public bool isSoundon = true;
    public Button[] LevelButtons;
    /// <summary>
    /// Number of earlier LevelsUnlock calls; it lives only as long as this component and is not
    /// saved.
    /// </summary>
    private int levelsUnlockCalls;
    public GameObject Truck, Quitepanel;
    public Material TruckMat;
    public Texture[] TruckColors;
    public void MainUI()
    {
        // Awake calls this once per scene load. The position changes in GetTextGameObj are
        // relative offsets, so each further call would shift the same objects again.
        GetTextGameObj(MainMenuPanel);
        GetTextGameObj(loadingPanel);
        GetTextGameObj(ColorSelectionPanel);
        GetTextGameObj(LevelPanel);
        GetTextGameObj(SettingPanel);
    }

    public void GetTextGameObj(GameObject go)
    {
        // Passing true also returns inactive children and go itself, so hidden panels are adjusted
        // before they are first shown.
        Transform[] uiTxtArr = go.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < uiTxtArr.Length; i++)
        {
            Debug.Log("界面" + uiTxtArr[i].name + i);
            if (uiTxtArr[i].name == "MainMenu")
            {
                Debug.Log("主界面尺寸" + uiTxtArr[i].GetComponent<RectTransform>().sizeDelta);
            }
            if (uiTxtArr[i].name == "SettingPanel")
            {
                Debug.Log("设置界面尺寸" + uiTxtArr[i].GetComponent<RectTransform>().sizeDelta);
                uiTxtArr[i].GetComponent<RectTransform>().sizeDelta = new Vector2(1600, 800);
            }
            if (uiTxtArr[i].name == "MainBar")
            {
                Debug.Log("主界面下方坐标" + uiTxtArr[i].position);
                // Moves MainBar down 250 local units from its current position; a second pass
                // would leave it 500 below the start.
                uiTxtArr[i].localPosition = new Vector3(uiTxtArr[i].localPosition.x, uiTxtArr[i].localPosition.y-250, uiTxtArr[i].localPosition.z);
                Debug.Log("主界面下方坐标" + uiTxtArr[i].position);
            }
            if (uiTxtArr[i].name == "Image" && uiTxtArr[i].parent.name == "Back")
            {
                Debug.Log("主界面下方坐标" + uiTxtArr[i].parent.position);
                uiTxtArr[i].parent.localPosition = new Vector3(uiTxtArr[i].parent.localPosition.x, uiTxtArr[i].parent.localPosition.y , uiTxtArr[i].parent.localPosition.z);
            }
            if (uiTxtArr[i].name == "bar" && uiTxtArr[i].parent.name == "SelectColor")
            {
                Debug.Log("主界面下方坐标1" + uiTxtArr[i].position);
                // Only the bar whose parent is SelectColor is moved down 280, so objects named bar
                // elsewhere are left alone.
                uiTxtArr[i].localPosition = new Vector3(uiTxtArr[i].localPosition.x, uiTxtArr[i].localPosition.y - 280, uiTxtArr[i].localPosition.z);
                Debug.Log("主界面下方坐标1" + uiTxtArr[i].position);
            }
            if (uiTxtArr[i].name == "Next" && uiTxtArr[i].parent.name == "SelectColor")
            {
                Debug.Log("主界面下方坐标1" + uiTxtArr[i].position);
                // Moves this Next button right 550 and down 280 in one step, keeping it beside the
                // bar that was shifted just above.
                uiTxtArr[i].localPosition = new Vector3(uiTxtArr[i].localPosition.x+550, uiTxtArr[i].localPosition.y - 280, uiTxtArr[i].localPosition.z);
                Debug.Log("主界面下方坐标1" + uiTxtArr[i].position);
            }
            if (uiTxtArr[i].name == "RateUs")
            {
                uiTxtArr[i].gameObject.SetActive(false);
            }
            if (uiTxtArr[i].name == "MoreGames")
            {
                uiTxtArr[i].gameObject.SetActive(false);
            }
            if (uiTxtArr[i].name == "AdIconBox1")
            {
                uiTxtArr[i].gameObject.SetActive(false);
            }
            if (uiTxtArr[i].name == "Privacypolicy")
            {
                uiTxtArr[i].gameObject.SetActive(false);
            }
            // Only objects with a legacy UI Text component take part; each label must match
            // exactly, including case and the leading space in " SETTINGS", or it is left
            // unchanged.
            if (uiTxtArr[i].GetComponent<Text>() != null)
            {
                Debug.Log("文本" + uiTxtArr[i].GetComponent<Text>().text);
                if (uiTxtArr[i].GetComponent<Text>().text == " SETTINGS")
                {
                    uiTxtArr[i].GetComponent<Text>().text = " 设置";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "COLOR SELECTION")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "选择涂鸦";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "LEVEL SELECTION")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "选择关卡";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "MUSIC")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "声音";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "Settings")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "设置";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "BACK")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "返回";
                }
                if (uiTxtArr[i].GetComponent<Text>().text == "Loading...")
                {
                    uiTxtArr[i].GetComponent<Text>().text = "卡车加油中...";
                }
            }
        }
    }
    void Update111()
    {
        MainUI();

    }
    void Awake()
    {
        // The layout and label pass runs first so that any panel shown below already has its
        // adjusted layout.
        MainUI();
        // Resets time scale to normal speed, because _LoadLevel counts scaled Time.deltaTime and
        // would not advance if the scale were still 0 from another scene.
        Time.timeScale = 1f;
        // A static flag read once per load. When set, the menu opens straight on the level panel
        // and the flag is cleared, so later loads open on the main menu.
        if (PlayUI.IsNextLevelButtonClick)
        {
            PlayUI.IsNextLevelButtonClick = false;
            MainMenuPanel.SetActive(false);
            LevelPanel.SetActive(true);
            LevelPanelAD();
            //Levelpanel的各个广告模块显示
        }
        // Sound value 1 means muted and 2 means on. Any other value, such as the 0 on a first run,
        // leaves the mixer untouched and keeps the default isSoundon = true.
        if (PlayerPrefs.GetInt("Sound") == 1)
        {
            audi.SetFloat("Music", -80);
            sound.image.sprite = soundOff;
            isSoundon = false;
        }
        else if (PlayerPrefs.GetInt("Sound") == 2)
        {
            audi.SetFloat("Music", 0);
            sound.image.sprite = soundOn;
            isSoundon = true;
        }
        // Cached here in Awake, which runs before Start schedules SwitchAdIcons, so the first
        // rotation already has the count.
        _length = adIcons.Length;
        // Level 0 is always unlocked, which also makes level 1 playable through the previous-level
        // check in LoadLevel.
        PlayerPrefs.SetInt("UnlockLevel0", 1);
    }
    void Start()
    {
        for (int a = 0; a < LevelButtons.Length; a++)
        {
            LevelButtons[a].enabled = true;
            // Unlocked levels only lose their LockImage child here. Every button is enabled, so a
            // locked level can still be clicked and is then handled by LoadLevel.
            if (PlayerPrefs.GetInt("UnlockLevel" + a).Equals(1))
            {
                LevelButtons[a].transform.Find("LockImage").gameObject.SetActive(false);
            }
        }
        // Sets the chosen colour back to 5 each time the menu starts. The colour Next button
        // therefore moves on without an ad until SetTruckColor records another index.
        PlayerPrefs.SetInt("ColorInt", 5);
        // Calls SwitchAdIcons right away and then every 5 seconds for as long as this component is
        // active.
        InvokeRepeating("SwitchAdIcons", 0.0f, 5f);
    }

    public void LoadLevel(int a)
    {
        if (Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            // A level can be played when the level before it is unlocked, so clicking level 3
            // reads UnlockLevel2.
            if (PlayerPrefs.GetInt("UnlockLevel" + (a - 1)).Equals(1))
            {
                Debug.Log("这是已解锁的关卡");
                LoadLevel1(a);
            }
            else
            {
                Debug.Log("关卡未解锁调用激励广告" + a);
                // In ad modes 2 to 4 a click on a locked level requests an ad; in any other mode
                // the click only logs.
                SpinADS4();//未解锁关卡，广告解锁
            }

        }
        else
        {
            if (PlayerPrefs.GetInt("UnlockLevel" + (a - 1)).Equals(1))
            {
                Debug.Log("这是已解锁的关卡");
                LoadLevel1(a);
            }
            else
            {
                Debug.Log("关卡未解锁");
            }
        }

    }

    public void SpinADS4()//广告解锁（关卡）2.0
    {
        // Modes 2 and 3 use androidGGChapin and mode 4 uses androidGGshipin, both with the request
        // id "2" for levels. In any other mode nothing happens.
        if (Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3")
        {
            Ads_Manager.GGIsReward = true;
            androidToast5();
            Ads_Manager.Instance.androidGGChapin("2", (callback) =>
            {
                Debug.Log("点击成功1");
                // The level is only unlocked when the callback reports true. GGIsReward is cleared
                // only on that path, so it stays true after a failed or skipped ad.
                if (callback)
                {
                    LevelJL();
                    Debug.Log("点击成功");
                    Ads_Manager.GGIsReward = false;//重设值
                }
            });
        }
        else if (Ads_Manager.GGInt == "4")
        {
            Ads_Manager.GGIsReward = true;
            androidToast6();
            Ads_Manager.Instance.androidGGshipin("2", (callback) =>
            {
                Debug.Log("点击成功1");
                if (callback)
                {
                    LevelJL();
                    Debug.Log("点击成功");
                    Ads_Manager.GGIsReward = false;//重设值
                }
            });
        }
    }
    public void LevelJL()//设置解锁关卡
    {
        // Unlocks only the lowest-numbered locked level; with levels 0 and 1 unlocked and 2
        // locked, it sets UnlockLevel2 and stops. If every level is unlocked, nothing is written,
        // but the refresh and toast still run.
        for (int a = 0; a < LevelButtons.Length; a++)
        {

            if (PlayerPrefs.GetInt("UnlockLevel" + a, 0).Equals(0))
            {
                PlayerPrefs.SetInt("UnlockLevel" + a, 1);
                break;//每一个锁定的关卡仅解锁一个
            }
        }
        LevelRefresh();
    }
    public void LevelRefresh()//刷新界面关卡的状态
    {

        // Only hides lock images and never shows them again, which fits a flow in which levels are
        // unlocked and never relocked.
        for (int a = 0; a < LevelButtons.Length; a++)
        {
            if (PlayerPrefs.GetInt("UnlockLevel" + a).Equals(1))
            {
                LevelButtons[a].transform.Find("LockImage").gameObject.SetActive(false);
            }
        }

        androidToast7();

    }
    public void androidToast5()
    {
        // Each androidToast method asks Unity's player class for the current Android activity and
        // calls a Java method with a fixed name on it, so these calls only work on an Android
        // build whose activity defines those methods.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast5");
    }
    public void androidToast6()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast6");
    }
    //广告解锁成功
    public void androidToast7()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast7");
    }
    private void SwitchAdIcons()
    {
        //Check adIcons Length equal to _length
        for (int i = 0; i < _length; i++)
        {
            if (i.Equals(currentIcon))
            {
                adIcons[i].SetActive(true);
            }
            else
            {
                adIcons[i].SetActive(false);
            }
        }

        //Set current icon to next index
        if (currentIcon < _length - 1)
        {
            currentIcon++;
        }
        else
        {
            currentIcon = 0;
        }
    }
    private void ShowLargeBanner()
    {
    }
    private void ShowSmallBanner()
    {
    }
    private void ShowAdmobInterstitial()
    {
        Ads_Manager.Instance.ShowInterstitial();
    }
    //Panel Quite Time
    public void YesNoClick(int i)
    {
        // 0 hides the quit panel and 1 quits the application; any other value does nothing.
        if (i == 0)
        {
            Quitepanel.SetActive(false);
        }
        else if (i == 1)
        {
            Application.Quit();
        }
    }
    public void LoadLevel1(int a)
    {
        // The chosen level number is saved before the scene changes, so the GamePlay scene can
        // read it from PlayerPrefs.
        PlayerPrefs.SetInt("Level", a);
        loadingPanel.SetActive(true);
        StartCoroutine(_LoadLevel());
    }

    IEnumerator _LoadLevel()
    {
        float i = 0;
        // The short pause lets the loading panel turned on in LoadLevel1 show up before the
        // interstitial request.
        yield return new WaitForSeconds(0.1f);
        ShowAdmobInterstitial();
        // WaitForSeconds(0) resumes on the next frame, so this adds up frame times until about 1.5
        // seconds of scaled time have passed before GamePlay loads.
        while (i < 1.5f)
        {
            i += Time.deltaTime;
            yield return new WaitForSeconds(0.0f);
        }
        Application.LoadLevel("GamePlay");
    }
    public void SetTruckColor(int i)
    {
        // Replaces the main texture on the shared TruckMat material, so i must be a valid index
        // into TruckColors.
        TruckMat.SetTexture("_MainTex", TruckColors[i]);
        ColorJL(i);
    }//按钮区分i
    public void ColorJL(int a)
    {
        Debug.Log("颜色设置" + a);
        PlayerPrefs.SetInt("ColorInt", a);
    }
    public void OnColorsPanelNextClick()//点击箱车选择按钮调用，用以给出免费选择
    {
        if (Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            // 5 is the free choice set in Start. For indexes 0 to 4, moving on needs ColorCarN =
            // 1, otherwise SpinADS3 requests an unlock ad for that colour. A value outside 0 to 5
            // matches no branch, so the click does nothing.
            if (PlayerPrefs.GetInt("ColorInt", 5) == 5)
            {
                OnColorsPanelNextClickTure();
            }
            else if (PlayerPrefs.GetInt("ColorInt", 5) == 4)
            {
                if (PlayerPrefs.GetInt("ColorCar4", 0) == 0)
                {
                    Debug.Log("广告解锁");
                    SpinADS3(4);
                }
                else
                {
                    OnColorsPanelNextClickTure();
                }
            }
            else if (PlayerPrefs.GetInt("ColorInt", 5) == 3)
            {
                if (PlayerPrefs.GetInt("ColorCar3", 0) == 0)
                {
                    Debug.Log("广告解锁");
                    SpinADS3(3);
                }
                else
                {
                    OnColorsPanelNextClickTure();
                }
            }
            else if (PlayerPrefs.GetInt("ColorInt", 5) == 2)
            {
                if (PlayerPrefs.GetInt("ColorCar2", 0) == 0)
                {
                    Debug.Log("广告解锁");
                    SpinADS3(2);
                }
                else
                {
                    OnColorsPanelNextClickTure();
                }
            }
            else if (PlayerPrefs.GetInt("ColorInt", 5) == 1)
            {
                if (PlayerPrefs.GetInt("ColorCar1", 0) == 0)
                {
                    Debug.Log("广告解锁");
                    SpinADS3(1);
                }
                else
                {
                    OnColorsPanelNextClickTure();
                }
            }
            else if (PlayerPrefs.GetInt("ColorInt", 5) == 0)
            {
                if (PlayerPrefs.GetInt("ColorCar0", 0) == 0)
                {
                    Debug.Log("广告解锁");
                    SpinADS3(0);
                }
                else
                {
                    OnColorsPanelNextClickTure();
                }
            }
        }
        else
        {
            OnColorsPanelNextClickTure();
        }
    }//点击箱车按钮调用
    /*广告页面选择的是卡车解锁*/
    public void SpinADS3(int carid)//2.0广告解锁（卡车）
    {
        // Works like SpinADS4 but with the request id "1". A successful callback marks
        // ColorCar{carid} as owned; the player must click Next again, because this does not open
        // the level panel.
        if (Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3")
        {
            Ads_Manager.GGIsReward = true;
            androidToast();
            Ads_Manager.Instance.androidGGChapin("1", (callback) =>
            {
                Debug.Log("点击成功1");
                if (callback)
                {
                    GetColorCar(carid);
                    Debug.Log("点击成功");
                    Ads_Manager.GGIsReward = false;//重设值
                }
            });
        }
        else if (Ads_Manager.GGInt == "4")
        {
            Ads_Manager.GGIsReward = true;
            androidToast1();
            Ads_Manager.Instance.androidGGshipin("1", (callback) =>
            {
                Debug.Log("点击成功1");
                if (callback)
                {
                    GetColorCar(carid);
                    Debug.Log("点击成功");
                    Ads_Manager.GGIsReward = false;//重设值
                }
            });
        }
    }
    public void GetColorCar(int a)//设置卡车
    {

        // Example: a is 3, so ColorCar3 is set to 1 and later Next clicks with ColorInt 3 skip the
        // ad.
        string key = "ColorCar" + a;
        PlayerPrefs.SetInt(key, 1);
        androidToast2();

    }
    public void androidToast()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast");
    }
    public void androidToast1()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast1");
    }
    public void androidToast2()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Toast2");
    }
    public void OnColorsPanelNextClickTure()//如果已经解锁或调用该方法,广告也可以调用该方法
    {
        // The LevelPanel visit counter is advanced before the panel switch, so an interstitial may
        // be requested as the level panel opens.
        LevelPanelAD();
        Truck.SetActive(false);
        ColorSelectionPanel.SetActive(false);
        LevelPanel.SetActive(true);
    }

    private void CheckWhichLevel()
    {
        if (PlayerPrefs.GetInt("Level") >= 3)
        {

        }
    }

    public void OnColorsPanelBackClick()
    {
        Truck.SetActive(false);
        ColorSelectionPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
    }

    public void onPlayClick()
    {
        MainMenuPanel.SetActive(false);
        ColorSelectionPanel.SetActive(true);
        Truck.SetActive(true);
        // Each entry into colour selection, from the main menu or back from levels, moves the
        // ColorsPanel counter forward.
        ColorsPanelAD();
    }

    public void onbackClick()
    {
        ColorSelectionPanel.SetActive(true);
        Truck.SetActive(true);
        LevelPanel.SetActive(false);
        ColorsPanelAD();
    }
    public void ColorsPanelAD()//仅火车头样式选择时调用，关卡场景调用不时调用
    {
        // In modes 1, 2 and 4 the saved counter runs 0 to 1 to 2 to 0, so an interstitial comes on
        // every third visit. In mode 3 it runs 0 to 1 to 0, so one comes every second visit. The
        // count is kept across sessions.
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "4")
        {
            if (PlayerPrefs.GetInt("ColorsPanel", 0) == 0)
            {
                PlayerPrefs.SetInt("ColorsPanel", 1);
            }
            else if (PlayerPrefs.GetInt("ColorsPanel", 0) == 1)
            {
                PlayerPrefs.SetInt("ColorsPanel", 2);
            }
            else if (PlayerPrefs.GetInt("ColorsPanel", 0) == 2)
            {
                Ads_Manager.Instance.AllGGTimeChaPin();
                PlayerPrefs.SetInt("ColorsPanel", 0);
            }
        }
        else if (Ads_Manager.GGInt == "3")
        {
            if (PlayerPrefs.GetInt("ColorsPanel", 0) == 0)
            {
                PlayerPrefs.SetInt("ColorsPanel", 1);
            }
            else if (PlayerPrefs.GetInt("ColorsPanel", 0) == 1)
            {
                Ads_Manager.Instance.AllGGTimeChaPin();
                PlayerPrefs.SetInt("ColorsPanel", 0);
            }
        }
    }
    public void LevelPanelAD()//火车头选择后调用，关卡选择界面调用，退出广告没有
    {
        // Modes 1, 2 and 4 request an interstitial on every second visit to the level panel, using
        // the saved LevelPanel counter. Mode 3 requests one on every visit.
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "4")
        {
            if (PlayerPrefs.GetInt("LevelPanel", 0) == 0)
            {
                PlayerPrefs.SetInt("LevelPanel", 1);
            }
            else if (PlayerPrefs.GetInt("LevelPanel", 0) == 1)
            {
                Ads_Manager.Instance.AllGGTimeChaPin();
                PlayerPrefs.SetInt("LevelPanel", 0);
            }
        }
        else if (Ads_Manager.GGInt == "3")
        {
            Ads_Manager.Instance.AllGGTimeChaPin();
        }
    }
    public void onNextLevelsClick()//下一面
    {
        // GameObject.Find returns only active objects, so this tests which of the objects named
        // Panel1 and Panel2 is showing. On the third page neither is found and Next does nothing.
        if (GameObject.Find("Panel1"))
        {
            backbtn.SetActive(true);
            LevelPanel1.SetActive(false);
            LevelPanel2.SetActive(true);
        }
        else if (GameObject.Find("Panel2"))
        {
            // The Next button is hidden on the last page, and onbackLevelsClick shows it again
            // when leaving that page.
            nextbtn.SetActive(false);
            LevelPanel2.SetActive(false);
            LevelPanel3.SetActive(true);
        }
    }

    public void onbackLevelsClick()//返回
    {
        // Mirrors onNextLevelsClick. From page 3 it goes to page 2; from page 2 it goes to page 1
        // and hides Back. On page 1 it does nothing.
        if (GameObject.Find("Panel3"))
        {
            nextbtn.SetActive(true);
            LevelPanel3.SetActive(false);
            LevelPanel2.SetActive(true);
        }
        else if (GameObject.Find("Panel2"))
        {
            backbtn.SetActive(false);
            LevelPanel2.SetActive(false);
            LevelPanel1.SetActive(true);
        }

    }

    public void OnRateUsClick()
    {
        Application.OpenURL("market://details?id=com.example.truck.driver.simulator.free");
    }

    public void OnAdGameBtnClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.army.truck.game.free");
    }

    public void OnprivacypolicyClick()
    {
        Application.OpenURL("https://privacy.example/");
    }

    public void onShareClick()
    {
        // Passes an empty first argument and a fixed store link to SocialNetworks.ShareURL.
        SocialNetworks.ShareURL(string.Empty, "https://play.google.com/store/apps/details?id=com.example.truck.driver.simulator.free&hl=en");
    }

    public void onStoreClick()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio%20Games&hl=en");
    }

    public void onADIcon1Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.water.park.stuntman.game.free");
    }

    public void onADIcon2Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.indian.truck.game.free");
    }

    public void onADIcon3Click()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.stuntman.bike.game.free");
    }

    public void onMusicOnOffClick()
    {
        // Flips the mute state and saves it as 1 for muted or 2 for on, the same values Awake
        // reads back on the next load.
        if (isSoundon)
        {
            audi.SetFloat("Music", -80);
            sound.image.sprite = soundOff;
            isSoundon = false;
            PlayerPrefs.SetInt("Sound", 1);
        }
        else
        {
            audi.SetFloat("Music", 0);
            sound.image.sprite = soundOn;
            isSoundon = true;
            PlayerPrefs.SetInt("Sound", 2);
        }
    }

    void Update()
    {
        // Escape is only handled while the main menu panel is active, so it does nothing during
        // colour or level selection.
        if (MainMenuPanel.activeSelf)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                Quitpanel();
            }
        }
    }
    public void Quitpanel()
    {
        // First calls initExit on the Android activity, then requests an interstitial in any ad
        // mode from 1 to 4.
        androidExit();
        QuitpanelAD();
    }
    public void androidExit()
    {
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("initExit");
    }
    public void QuitpanelAD()//退出广告
    {
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "3" || Ads_Manager.GGInt == "4")
        {
            Ads_Manager.Instance.AllGGTimeChaPin();
        }
    }
    public void settingpanel()
    {
        SettingPanel.SetActive(true);
    }

    public void back()
    {
        SettingPanel.SetActive(false);
    }
    /// <summary>
    /// Counts its calls in levelsUnlockCalls. Buttons 0 to 18 are enabled only after more than 20
    /// calls, so LevelButtons needs at least 19 entries.
    /// </summary>
    public void LevelsUnlock()
    {
        if (levelsUnlockCalls > 20)
        {
            LevelButtons[0].enabled = true;
            LevelButtons[1].enabled = true;
            LevelButtons[2].enabled = true;
            LevelButtons[3].enabled = true;
            LevelButtons[4].enabled = true;
            LevelButtons[5].enabled = true;
            LevelButtons[6].enabled = true;
            LevelButtons[7].enabled = true;
            LevelButtons[8].enabled = true;
            LevelButtons[9].enabled = true;
            LevelButtons[10].enabled = true;
            LevelButtons[11].enabled = true;
            LevelButtons[12].enabled = true;
            LevelButtons[13].enabled = true;
            LevelButtons[14].enabled = true;
            LevelButtons[15].enabled = true;
            LevelButtons[16].enabled = true;
            LevelButtons[17].enabled = true;
            LevelButtons[18].enabled = true;
        }
        // The counter goes up after the check, so calls 1 to 21 see 0 to 20 and do nothing; the
        // 22nd call is the first to enable the buttons.
        levelsUnlockCalls++;
    }
}
