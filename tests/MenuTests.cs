/*
 * Checks the splash scene and the main menu by loading scenes, sending UI method names to
 * MenuManager, and reading back active flags, texts, sprites, PlayerPrefs and log lines. Most
 * tests start with OpenMenu, which loads MainMenu and sends an ad mode. The mode decides whether a
 * locked colour or level logs GGinit (modes "2" and "3") or GGShiPin (mode "4"). Time moves only
 * through Wait, so every delay asserted here is measured in simulated frames that advance in fixed
 * steps.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 1 to 10: the splash screen and the main menu.</summary>
public class MenuTests : GameTest
{
    [Fact]
    public void Splash_HidesNewTextLogsTextsAndLoadsMainMenuAfterHalfASecond()
    {
        // After 0.02 s the scene's start-up work has already run and its text has been logged.
        Engine.LoadScene("Splash");
        Wait(0.02f);
        Assert.False(Active("New Text"));
        Assert.True(Active("Title"));
        Assert.Contains("文本2Truck Driver", Log);
        // At 0.48 s the engine is still in Splash, and at 0.54 s it is in MainMenu. The load
        // therefore lands just after half a second, because a requested load is carried out at the
        // end of a frame.
        Wait(0.46f);
        Assert.Equal("Splash", Engine.sceneName);
        Wait(0.06f);
        Assert.Equal("MainMenu", Engine.sceneName);
    }

    [Fact]
    public void MenuAwake_TranslatesLabelsHidesLinksAndMovesTheLayout()
    {
        OpenMenu();
        // Texts also reads labels under inactive children, so hidden panels are translated as
        // well.
        Assert.Equal(new[] { " 设置" }, Texts("MainMenu"));
        Assert.Equal(new[] { "卡车加油中..." }, Texts("LoadingPanel"));
        Assert.Equal(new[] { "选择涂鸦" }, Texts("ColorSelection"));
        Assert.Equal(new[] { "选择关卡" }, Texts("LevelSelection"));
        Assert.Equal(new[] { "声音", "设置", "返回" }, Texts("SettingPanel"));
        Assert.DoesNotContain(new[] { "RateUs", "MoreGames", "AdIconBox1", "Privacypolicy" }, Active);
        // The layout is compared through the vector's ToString, which prints one decimal place.
        Assert.Equal("(1600.0, 800.0)", ((RectTransform)Find("SettingPanel").transform).sizeDelta.ToString());
        Assert.Equal("(0.0, -550.0, 0.0)", Find("MainBar").transform.position.ToString());
        Assert.Equal("(0.0, -480.0, 0.0)", Find("bar").transform.position.ToString());
        Assert.Equal("(850.0, -480.0, 0.0)", Find("Next").transform.position.ToString());
    }

    [Fact]
    public void Sound_TogglesMixerAndSpriteSavesTheChoiceAndRestoresItAtTheNextLaunch()
    {
        OpenMenu();
        // The first click mutes the music: it sets the mixer's "Music" parameter to -80 dB and
        // stores Sound = 1. A second click sets 0 dB and stores Sound = 2.
        Send("MenuManager", "onMusicOnOffClick");
        Assert.Equal("AudioMixer Music=-80", Menu().audi.ToString());
        Assert.Equal("soundOff", Sprite("SoundButton"));
        Assert.Equal(1, PlayerPrefs.GetInt("Sound"));

        // Relaunch resets the engine and the statics but keeps PlayerPrefs, so after it the muted
        // state can only come back from the saved Sound value.
        Relaunch();
        OpenMenu();
        Assert.Equal("AudioMixer Music=-80", Menu().audi.ToString());
        Assert.Equal("soundOff", Sprite("SoundButton"));
        Send("MenuManager", "onMusicOnOffClick");
        Assert.Equal("AudioMixer Music=0", Menu().audi.ToString());
        Assert.Equal("soundOn", Sprite("SoundButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("Sound"));

        // The slider's value reaches the music AudioSource on a later frame, so a frame has to
        // pass before the check.
        Find("VolumeSlider").GetComponent<UnityEngine.UI.Slider>().value = 0.3f;
        Wait(0.02f);
        Assert.Equal(0.3f, Find("Music").GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void TruckColour_PaintsTheTruckAndMovesBetweenMenuColourAndLevelPanels()
    {
        OpenMenu();
        // MenuTruck is shown together with ColorSelection and hidden whenever another panel takes
        // its place.
        Send("MenuManager", "onPlayClick");
        Assert.True(Active("ColorSelection") && Active("MenuTruck") && !Active("MainMenu"));
        Send("MenuManager", "SetTruckColor", 3);
        Assert.Equal("TruckMat _MainTex=TruckColor3", Menu().TruckMat.ToString());
        Assert.Equal(3, PlayerPrefs.GetInt("ColorInt"));

        Send("MenuManager", "OnColorsPanelNextClick");
        Assert.True(Active("LevelSelection") && !Active("ColorSelection") && !Active("MenuTruck"));
        Send("MenuManager", "onbackClick");
        Assert.True(Active("ColorSelection") && Active("MenuTruck") && !Active("LevelSelection"));
        Send("MenuManager", "OnColorsPanelBackClick");
        Assert.True(Active("MainMenu") && !Active("ColorSelection") && !Active("MenuTruck"));
    }

    [Fact]
    public void LockedColour_AsksForARewardAdAndUnlocksOnlyWhenItSucceeds()
    {
        // In mode "2", colour 1 is locked: Next logs Toast and then GGinit("1"), and the menu
        // stays on ColorSelection.
        OpenMenu("2");
        Send("MenuManager", "onPlayClick");
        Send("MenuManager", "SetTruckColor", 1);
        Send("MenuManager", "OnColorsPanelNextClick");
        Assert.Contains("[Android] Toast()\n[Android] GGinit(\"1\")", Log);
        Assert.True(Active("ColorSelection") && !Active("LevelSelection"));

        // GGSuccess stores ColorCar1 = 1, and only after that does the same Next move on to
        // LevelSelection.
        Send("Ads_Manager", "GGSuccess", "ok");
        Assert.Equal(1, PlayerPrefs.GetInt("ColorCar1"));
        Assert.Contains("[Android] Toast2()", Log);
        Send("MenuManager", "OnColorsPanelNextClick");
        Assert.True(Active("LevelSelection"));

        // In mode "4", colour 0 logs Toast1 and then GGShiPin("1"), while colour 5 passes straight
        // through.
        Send("Ads_Manager", "AdsIDPaySuccess", "4");
        Send("MenuManager", "onbackClick");
        Send("MenuManager", "SetTruckColor", 0);
        Send("MenuManager", "OnColorsPanelNextClick");
        Assert.Contains("[Android] Toast1()\n[Android] GGShiPin(\"1\")", Log);
        Send("MenuManager", "SetTruckColor", 5);
        Send("MenuManager", "OnColorsPanelNextClick");
        Assert.True(Active("LevelSelection"));
    }

    [Fact]
    public void LevelSelect_PagesThroughThePanelsAndLoadsAnUnlockedLevel()
    {
        // Panel1 hides the back button and Panel3 hides the next button, so paging stops at both
        // ends.
        OpenMenu();
        Send("MenuManager", "onPlayClick");
        Send("MenuManager", "OnColorsPanelNextClick");
        Send("MenuManager", "onNextLevelsClick");
        Assert.True(Active("Panel2") && !Active("Panel1") && Active("BackButton"));
        Send("MenuManager", "onNextLevelsClick");
        Assert.True(Active("Panel3") && !Active("Panel2") && !Active("NextButton"));
        Send("MenuManager", "onbackLevelsClick");
        Assert.True(Active("Panel2") && !Active("Panel3") && Active("NextButton"));
        Send("MenuManager", "onbackLevelsClick");
        Assert.True(Active("Panel1") && !Active("Panel2") && !Active("BackButton"));

        // LoadLevel stores the level and shows LoadingPanel. GamePlay is still not loaded at 1.5 s
        // and is loaded by 1.7 s.
        Send("MenuManager", "LoadLevel", 1);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.True(Active("LoadingPanel"));
        Wait(1.5f);
        Assert.Equal("MainMenu", Engine.sceneName);
        Wait(0.2f);
        Assert.Equal("GamePlay", Engine.sceneName);
    }

    [Fact]
    public void LockedLevel_DoesNothingWithAdsOffAndAsksForARewardAdThatUnlocksTheFirstLockedLevel()
    {
        // In mode "0", a locked level only logs the refusal and keeps Level at 0. Even with
        // UnlockLevel2 set, level 2 is refused while level 3 loads.
        OpenMenu();
        PlayerPrefs.SetInt("UnlockLevel2", 1);
        Send("MenuManager", "LoadLevel", 2);
        Assert.Contains("关卡未解锁", Log);
        Assert.False(Active("LoadingPanel"));
        Assert.Equal(0, PlayerPrefs.GetInt("Level"));
        Send("MenuManager", "LoadLevel", 3);
        Assert.Equal(3, PlayerPrefs.GetInt("Level"));

        // In mode "3", the same level logs Toast5 and then GGinit("2"). GGSuccess then sets
        // UnlockLevel0 to UnlockLevel2 and leaves UnlockLevel3 at 0, which hides Level2's lock and
        // keeps Level4's.
        OpenMenu("3");
        Send("MenuManager", "LoadLevel", 2);
        Assert.Contains("[Android] Toast5()\n[Android] GGinit(\"2\")", Log);
        Assert.True(Find("Level2").transform.Find("LockImage").gameObject.activeSelf);
        Send("Ads_Manager", "GGSuccess", "ok");
        Assert.Equal(new[] { 1, 1, 1, 0 }, Enumerable.Range(0, 4).Select(a => PlayerPrefs.GetInt("UnlockLevel" + a)));
        Assert.False(Find("Level2").transform.Find("LockImage").gameObject.activeSelf);
        Assert.True(Find("Level4").transform.Find("LockImage").gameObject.activeSelf);
        Assert.Contains("[Android] Toast7()", Log);

        // In mode "4", a locked level logs GGShiPin("2") instead of asking for a rewarded ad.
        Send("Ads_Manager", "AdsIDPaySuccess", "4");
        Send("MenuManager", "LoadLevel", 5);
        Assert.Contains("[Android] Toast6()\n[Android] GGShiPin(\"2\")", Log);
    }

    [Fact]
    public void SettingsPanel_OpensAndCloses()
    {
        OpenMenu();
        Send("MenuManager", "settingpanel");
        Assert.True(Active("SettingPanel"));
        Send("MenuManager", "back");
        Assert.False(Active("SettingPanel"));
    }

    [Fact]
    public void Escape_OnTheMainMenuOnlyAsksTheNativeExitWithAnInterstitialAndTheAnswerClosesOrQuits()
    {
        // In mode "1", Escape on the main menu logs initExit once and requests one interstitial.
        OpenMenu("1");
        Engine.Press(KeyCode.Escape);
        Wait(0.02f);
        Assert.Equal(1, Count("[Android] initExit()"));
        Assert.Equal(1, Interstitials);

        // The panel is opened by hand because only the effects of the two answers are checked: 0
        // hides the panel and 1 quits.
        Find("QuitPanel").SetActive(true);
        Send("MenuManager", "YesNoClick", 0);
        Assert.False(Active("QuitPanel"));
        Send("MenuManager", "YesNoClick", 1);
        Assert.Contains("[Application] Quit", Log);

        // Once another panel covers the main menu, Escape adds no further initExit.
        Send("MenuManager", "onPlayClick");
        Engine.Press(KeyCode.Escape);
        Wait(0.02f);
        Assert.Equal(1, Count("[Android] initExit()"));
    }

    [Fact]
    public void Links_OpenTheirUrlsAndShareHandsTheUrlToTheAndroidSide()
    {
        OpenMenu();
        string[] links = { "OnRateUsClick", "OnAdGameBtnClick", "OnprivacypolicyClick", "onStoreClick", "onADIcon1Click", "onADIcon2Click", "onADIcon3Click" };
        foreach (string link in links)
        {
            Send("MenuManager", link);
        }
        // Distinct line counting means every link must open a different URL, since two links
        // opening the same URL would collapse into one line.
        Assert.Equal(links.Length, Log.Split('\n').Where(l => l.StartsWith("[Application] OpenURL ")).Distinct().Count());
        Assert.Contains("[Application] OpenURL market://details?id=com.example.truck.driver.simulator.free", Log);

        // Share hands the store page to the Android ShareURL call instead of opening it.
        Send("MenuManager", "onShareClick");
        Assert.Contains("[Android] ShareURL(\"\", \"https://play.google.com/store/apps/details?id=com.example.truck.driver.simulator.free&hl=en\")", Log);
    }

    [Fact]
    public void AdIcons_ShowOneAtATimeRoundRobinEveryFiveSeconds()
    {
        // One icon shows at a time, and each 5 s passes the turn to the next one, wrapping from
        // AdIcon3 back to AdIcon1.
        OpenMenu();
        string[] icons = { "AdIcon1", "AdIcon2", "AdIcon3" };
        Assert.Equal(new[] { "AdIcon1" }, icons.Where(Active));
        Wait(5);
        Assert.Equal(new[] { "AdIcon2" }, icons.Where(Active));
        Wait(5);
        Assert.Equal(new[] { "AdIcon3" }, icons.Where(Active));
        Wait(5);
        Assert.Equal(new[] { "AdIcon1" }, icons.Where(Active));
    }

    [Fact]
    public void LevelsUnlock_EnablesButtonsZeroToEighteenAfterMoreThanTwentyCalls()
    {
        // All buttons are disabled first, so any button the method enables shows up in the
        // asserts.
        OpenMenu();
        foreach (UnityEngine.UI.Button button in Menu().LevelButtons)
        {
            button.enabled = false;
        }
        // The first 21 calls enable nothing. The 22nd enables buttons 0 to 18 of the 25 and leaves
        // buttons 19 to 24 disabled.
        for (int call = 0; call < 21; call++)
        {
            Send("MenuManager", "LevelsUnlock");
        }
        Assert.DoesNotContain(Menu().LevelButtons, b => b.enabled);
        Send("MenuManager", "LevelsUnlock");
        Assert.Equal(Enumerable.Range(0, 25).Select(i => i <= 18), Menu().LevelButtons.Select(b => b.enabled));
    }
}
