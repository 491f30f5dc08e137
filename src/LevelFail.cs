/*
 * Shows a failure panel two seconds after this object hits anything tagged "Box", and shows ads at
 * that point. Start first rewrites the panel's English captions. FailActive acts once per
 * instance. It hides the truck object, shows the panel and swaps banners. A static counter plays a
 * video ad on every second failure.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelFail : MonoBehaviour
{
    public GameObject levelFailPanel;
    public GameObject truckremove;
    public int timer;
    private bool adFlag;
    private bool isfail;
    static int AdCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        playingUI();
    }
    public void playingUI()
    {
        // Passing true includes inactive children, so this works while the panel is hidden. The
        // result also holds the panel's own transform.
        Transform[] textForChild = levelFailPanel.transform.GetComponentsInChildren<Transform>(true);
        for (int i = 0; i < textForChild.Length; i++)
        {
            Debug.Log("游戏失败界面" + textForChild[i].name + i);
            if (textForChild[i].GetComponent<Text>() != null)
            {
                Debug.Log("文本" + textForChild[i].GetComponent<Text>().text);
                // The checks run in order on the current text. A replaced caption no longer
                // matches any later English label.
                if (textForChild[i].GetComponent<Text>().text == "HOME")
                {
                    textForChild[i].GetComponent<Text>().text = "主菜单";
                }
                if (textForChild[i].GetComponent<Text>().text == "RESTART")
                {
                    textForChild[i].GetComponent<Text>().text = "重玩";
                }
                if (textForChild[i].GetComponent<Text>().text == "level FAIL")
                {
                    textForChild[i].GetComponent<Text>().text = "关卡失败";
                }
            }
        }
    }
   
    private void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.CompareTag("Box"))
        {
            // Every Box collision schedules another call, but isfail lets only the first one act.
            Invoke("FailActive", 2);
        }
    }
    public void FailActive()
    {
        if (!isfail)
        {
            isfail = true;
            // AdCount is static and shared by all instances. The first failure makes it 1, and the
            // second makes it 2, which starts the video and resets it to 0.
            AdCount++;
            levelFailPanel.SetActive(true);

            truckremove.SetActive(false);
            LevelFailAD();
            if (AdCount == 2)//插屏广告显示
            {
                AdCount = 0;
                Invoke("ShowVideoAd",0.1f);
            }
            HideSmallBanner();
            ShowLargeBanner();
        }
    }

    public void LevelFailAD()//失败页面的广告。
    {
        if (Ads_Manager.GGInt == "1" || Ads_Manager.GGInt == "2" || Ads_Manager.GGInt == "4")
        {
            // For modes "1", "2" and "4", this saved flag alternates, so the interstitial shows on
            // every second failure, even across sessions.
            if (PlayerPrefs.GetInt("LevelFail", 0) == 0)
            {
                PlayerPrefs.SetInt("LevelFail", 1);
            }
            else
            {
                if (PlayerPrefs.GetInt("LevelFail", 0) == 1)
                {
                    Ads_Manager.Instance.AllGGTimeChaPin();
                    PlayerPrefs.SetInt("LevelFail", 0);
                }
            }
        }
        else
        {
            if (Ads_Manager.GGInt == "3")
            {
                Ads_Manager.Instance.AllGGTimeChaPin();
            }
        }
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
        // A timeScale of 0 also freezes any pending Invoke timers until it is raised again.
        Time.timeScale = 0;
        Ads_Manager.Instance.ShowUnity_ElseAdmob();
    }
}
