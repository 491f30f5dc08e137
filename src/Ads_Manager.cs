/*
 * Drives ad requests on Android by calling methods on the current Unity player activity, and takes
 * results back through public methods that each receive one string. Awake keeps a single
 * persistent instance, resets the shared static flags and asks the activity for its starting
 * values, which AdsIDPaySuccess stores in GGInt. Only GGInt values "1" to "4" let AllGGTimeChaPin
 * and AllGGTimeShipin reach the activity. Both also require more than 2 seconds since the last
 * close (GGTime) and since the last request (GGRepeat). OnApplicationPause measures time spent in
 * the background and, after 10 seconds or more, calls AllGGTimeChaPin.
 */
using System;
using UnityEngine;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;

public class Ads_Manager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake and kept across scene loads; later copies destroy themselves, so this
    /// stays the one live instance.
    /// </summary>
    public static Ads_Manager Instance;


    [SerializeField]
    private bool enableTestMode = false;

    /// <summary>
    /// Seconds of real time spent in the background before the last resume, computed as the resume
    /// time minus prePauseTime.
    /// </summary>
    private static float pauseContinueTime = 0f;
    /// <summary>
    /// realtimeSinceStartup captured when the app pauses, read back on resume to get the background
    /// duration.
    /// </summary>
    private static float prePauseTime = 0f;

    /// <summary>
    /// realtimeSinceStartup of the last GGClose1 while GGInt was "1" to "4"; 0 means no close yet,
    /// which lets the first request through.
    /// </summary>
    public static float GGTime = 0;
    /// <summary>
    /// realtimeSinceStartup of the last request sent to the activity; a new request needs more than
    /// 2 seconds past it, with 0 meaning no request yet.
    /// </summary>
    public static float GGRepeat = 0;

    private BannerView smallbannerView, largebannerView;
    private InterstitialAd interstitial;
    private bool SmallBannerOnceLoaded = false;
    private bool LargeBannerOnceLoaded = false;
    private bool isInternet = false;
    private bool isAdInitialized = false;
    public static string GGInt = "";
    /// <summary>
    /// Cleared before each GGinit or GGShiPin call made through androidGGinit or androidShipin.
    /// </summary>
    public static bool GGIsReward = false;

    /// <summary>
    /// Stored by androidGGshipin or androidGGChapin and invoked with true by GGSuccess; it is never
    /// cleared, so a later GGSuccess calls the last stored callback again.
    /// </summary>
    public Action<bool> isGG;
    public Action<bool> isGGChaP;
    /// <summary>
    /// Set by GGSuccess and read by GGClose to tell a close after success from an early close;
    /// GGClose resets it to false.
    /// </summary>
    public static bool IsGGComplete = false;
    private string appID = "YOUR_ADMOB_APP_ID";
    private string bannerID = "YOUR_ADMOB_BANNER_ID";
    private AdPosition bannerSmallPosition = AdPosition.TopRight;
    private AdPosition bannerLargePosition = AdPosition.TopLeft;

    private string interstitialID = "YOUR_ADMOB_INTERSTITIAL_ID";

    private string unityAdID = "YOUR_UNITY_GAME_ID";

    #region OverRide
    private void Awake()
    {
        // Runs before the duplicate check, so even an instance about to be destroyed applies the
        // no-sleep setting.
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        if (Instance != null)
        {
            // Destroys the whole GameObject, not just this component, so anything else on a
            // duplicate object goes with it.
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            InitializeAdSettings();

            DontDestroyOnLoad(gameObject);
            return;
        }
    }

    private void InitializeAdSettings()
    {
        // GGInt starts as "0" so no request goes out until AdsIDPaySuccess delivers a value in the
        // "1" to "4" range.
        GGInt = "0";
        GGIsReward = false;
        IsGGComplete = false;

        Debug.Log("挂载脚本" + gameObject.name);

        androidAllgetInt();
    }


    //获取初始值
    public void androidAllgetInt()
    {
        // Gets the activity from UnityPlayer's static currentActivity and calls AllgetInt with no
        // arguments; the call's result is not read here, and GGInt changes only when
        // AdsIDPaySuccess is called.
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("AllgetInt", new object[] { });
    }

    public void androidToast4()
    {
        // Called by GGClose when a close arrives without a preceding GGSuccess.
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Toast4", new object[] { });
    }

    public void androidToast3()
    {
        // Called by GGFail after a load failure.
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("Toast3", new object[] { });
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            prePauseTime = Time.realtimeSinceStartup;
            Debug.Log("进入后台的时间" + prePauseTime);           
        }

        if (!pauseStatus)
        {
            // Example: paused at 50.0 and resumed at 62.0 gives 12.0 seconds, which meets the
            // 10-second threshold below; resuming at 55.0 gives 5.0 and makes no request.
            pauseContinueTime = Time.realtimeSinceStartup - prePauseTime;
            Debug.Log("回到游戏的时间" + Time.realtimeSinceStartup);
            Debug.Log("后台总停留时间" + pauseContinueTime);


            // Fails for "0" or any other value, so nothing is requested on resume before
            // AdsIDPaySuccess has set a value from "1" to "4".
            if (GGInt == "1" || GGInt == "2" || GGInt == "3" || GGInt == "4")
            {
                if (pauseContinueTime >= 10)
                {
                     AllGGTimeChaPin();
                }
            }
        }
    }

    public void androidGGshipin(string id, Action<bool> iscall)
    {
        // Stored before calling GGShiPin with the id, so a GGSuccess that follows invokes this
        // callback.
        isGG = iscall;
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("GGShiPin", new object[] { id });
    }

    public void androidGGChapin(string id, Action<bool> iscall)
    {
        // Shares isGG with androidGGshipin, so whichever was called last owns the callback; this
        // passes the id to GGinit, while androidGGinit calls GGinit with no arguments.
        isGG = iscall;
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("GGinit", new object[] { id });
    }

    public void JifeiIDSuccess(string msg)
    {
        Debug.Log("计费取值" + msg);
    }

    public void CeshiIDSuccess(string msg)
    {
        Debug.Log("测试取值" + msg);
    }

    public void AdsIDPaySuccess(string msg)
    {
        Debug.Log("广告取值" + msg);
        // Stored as received, without checks; any value outside "1" to "4" disables both request
        // methods and the resume trigger.
        GGInt = msg;
        Debug.Log("广告实际取值" + GGInt);
    }

    public void GGSuccess(string msg)
    {
        Debug.Log("点击安装成功" + msg);

        // The null check covers a success that arrives before either request method has stored a
        // callback.
        if (isGG != null)
        {
            isGG(true);
        }

        // Set after the callback runs so the next GGClose treats the close as a completed one.
        IsGGComplete = true;
    }

    public void GGClose(string msg)
    {
        // Example: GGSuccess then GGClose logs a normal close and resets the flag; GGClose without
        // GGSuccess shows Toast4 and leaves the flag false.
        if (IsGGComplete)
        {
            Debug.Log("激励成功关闭" + msg);
            IsGGComplete = false;
        }
        else
        {
            Debug.Log("激励中途关闭" + msg);


            androidToast4();
        }
    }

    public void GGFail(string msg)
    {
        Debug.Log("广告加载失败" + msg);


        androidToast3();
    }

    public void androidGGinit()
    {
        GGIsReward = false;
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("GGinit", new object[] { });
    }

    public void androidShipin()
    {
        GGIsReward = false;
        AndroidJavaClass activity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = activity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("GGShiPin", new object[] { });
    }

    public void AllGGTimeChaPin()
    {
        // Sends GGinit through androidGGinit when GGInt is "1" to "4" and both time windows have
        // passed; the four branches are identical, and each one stamps GGRepeat before calling the
        // activity.
        Debug.Log("设置所有插屏广告时间");

        if (GGInt == "1")
        {
            // Example: GGTime 100.0 and now 101.5 gives 1.5, not above 2, so nothing happens and
            // nothing is logged; at 102.1 the check passes.
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {
                // GGRepeat is stamped before the activity call, so a second call within 2 seconds
                // logs a repeat even if the first request failed. Example: GGRepeat 200.0, a call
                // at 201.0 logs a repeat; a call at 202.5 goes through.
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;

                    androidGGinit();
                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }

        if (GGInt == "2")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;

                    androidGGinit();
                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }

        if (GGInt == "3")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;

                    androidGGinit();
                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }

        if (GGInt == "4")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;


                    androidGGinit();

                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }
    }

    public void AllGGTimeShipin()
    {
        // Same gating as AllGGTimeChaPin on the same shared GGTime and GGRepeat, so a request from
        // either method blocks the other for 2 seconds; the final step is androidShipin.
        Debug.Log("设置所有视频广告时间");

        if (GGInt == "1")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidShipin();
                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }


        if (GGInt == "2")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;
                    androidShipin();

                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }

        if (GGInt == "3")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {
                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;

                    androidShipin();
                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }

        if (GGInt == "4")
        {
            if (GGTime == 0 || Time.realtimeSinceStartup - GGTime > 2)
            {

                if (GGRepeat == 0 || Time.realtimeSinceStartup - GGRepeat > 2)
                {
                    GGRepeat = Time.realtimeSinceStartup;

                    androidShipin();

                }
                else
                {
                    Debug.Log("广告重复调用");
                }
            }
        }
    }

    public void GGClose1(string msg)
    {
        Debug.Log("点击关闭成功" + msg);

        // Only GGTime is stamped here, starting the 2-second wait that both request methods check;
        // for any other GGInt the close is only logged.
        if (GGInt == "1" || GGInt == "2" || GGInt == "3" || GGInt == "4")
        {
            GGTime = Time.realtimeSinceStartup;

        }
    }
    private void Update111()
    {
        Debug.Log("挂载" + gameObject.name);
    }

    private bool CheckInitialization()
    {
        return false;
    }
	
	public bool IsInternetConnection()
    {
        return false;
    }

	
	
    
    private void Start()
    {
    }

    private void InitializeAds()
    {
        return;
    }

    private void SetFalse()
    {
        return;
    }

    AdRequest CreateAdRequest()
    {
        // Builds an AdRequest with no extra targeting or extras.
        return new AdRequest.Builder().
            Build();
    }


    private void RequestBanner()
    {
        
        return;
    }

    private void RequestLargeBanner()
    {
		return;
    
    }

    public void ShowAdmobBanner()
    {
        return;
        
    }

    public void HideAdmobBanner()
    {
        return;
    }

  

    public void ShowAdmob_LargetopBanner()
    {
        return;
    }

   

    public void HideAdmob_LargetopBanner()
    {
        return;
    }

  
    public void DestroySmallBanner()
    {
       
        return;
    }

    public void DestroyLargeBanner()
    {
       
        return;
    }


    #region Interstitial

    private void RequestInterstitial()
    {
      
        return;
    }


    public void ShowInterstitial()
    {
       
        return;
    }
   #endregion

    #region Banner Ad callback event handlers

    public void HandleAdLoaded(object sender, EventArgs args)
    {

        return;
    }


    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        
        return;
    }

   

    public void HandleLargeBannerAdLoaded(object sender, EventArgs args)
    {
       
        return;
    }


    public void HandleLargeBannerAdLeftApplication(object sender, EventArgs args)
    {
       
        return;
    }
    #endregion

    #region Interstitial callback handlers

    public void HandleInterstitialLoaded(object sender, EventArgs args)
    {
      
        return;
    }

    public void HandleInterstitialFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
      
        return;
    }

    public void HandleInterstitialClosed(object sender, EventArgs args)
    {
       
        return;
    }

    public void HandleInterstitialLeftApplication(object sender, EventArgs args)
    {
       
        return;
    }
    #endregion




    #region Unity Ads

    public void InitUnityAds()
    {
        
        return;
    }

    public void ShowUnityVideoAd()
    {
      return;
    }

    public void Show_Unity()
    {
       return;
    }

	#endregion

    public void ShowUnity_ElseAdmob()
    {
      return;
    }
#endregion
}
