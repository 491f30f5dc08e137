/*
 * Checks how GamePlay sets itself up for each level and how the play-screen controls behave. Play
 * stores the Level pref from MainMenu before loading GamePlay, and the tests then read the spawned
 * clones, the truck's transform, the active prop groups, and the sky, light and road settings.
 * Collisions and key presses are fed in through Engine, and Wait advances frames so that a timed
 * reaction can be placed between two checks. Several tests call Play more than once, and each call
 * reloads both scenes.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Jobs 11 to 17: the GamePlay scene.</summary>
public class PlayTests : GameTest
{
    /// <summary>
    /// The prop groups whose visibility depends on the level.
    /// </summary>
    static readonly string[] Groups = { "GasCylinders", "Objects", "Objects2", "Objects3", "Objects4", "Objects5" };

    static string Weather()
    {
        // Joins the sky name, light intensity and road material into one string, so that one
        // assert checks a whole weather branch.
        return RenderSettings.skybox.name + ", light " + Find("Directional Light").GetComponent<Light>().intensity + ", " + Find("Road").GetComponent<MeshRenderer>().material.name;
    }

    static string[] Spawned()
    {
        // Only root objects whose names end in "(Clone)", which are the objects created during the
        // load.
        return Engine.Roots.Select(o => o.name).Where(n => n.EndsWith("(Clone)")).ToArray();
    }

    [Fact]
    public void LevelTwo_SpawnsItsPropsMovesTheTruckShowsOneGroupAndMakesSnow()
    {
        Play(2);
        // The order is fixed and repeats are kept, so "Turn Signs2" must spawn twice. A rotation
        // of (0, 1, 0, 0) turns the truck 180° about Y.
        Assert.Equal(new[] { "Trees", "Garage", "WareHouse", "WareHouse1", "WareHouse2", "RoadBrakers", "ExtraTrucks", "Turn Signs2", "Turn Signs2", "Hurdles2", "Hurdles4", "LevelTwoEnd" }.Select(n => n + "(Clone)"), Spawned());
        Assert.Equal("(200.0, 0.0, -40.0)", Find("Truck").transform.position.ToString());
        Assert.Equal("(0.00, 1.00, 0.00, 0.00)", Find("Truck").transform.rotation.ToString());
        Assert.Equal(new[] { "Objects" }, Groups.Where(Active));
        Assert.Equal("Skybox a, light 1.5, Road 3", Weather());
        // Snow levels change the terrain layers and show Snow without Rain.
        Assert.Equal("Terrain layers: SnowGround, Ice", Find("Terrain").GetComponent<Terrain>().ToString());
        Assert.True(Active("Snow"));
        Assert.False(Active("Rain"));
    }

    [Fact]
    public void LevelSetUp_FollowsEachWeatherBranchAndLeavesALevelOutsideOneToTwentyFiveAlone()
    {
        Play(1);
        Assert.Equal("(0.0, 0.0, 0.0)", Find("Truck").transform.position.ToString());
        // Level 1 keeps the truck at the origin and hides only the first finish cube.
        Assert.Equal(new[] { false, true, true, true }, new[] { "Finishcub1", "Finishcub2", "Finishcub3", "Finishcub4" }.Select(Active));
        Assert.Equal(new[] { "GasCylinders" }, Groups.Where(Active));
        Assert.Equal("Skybox b, light 0.7, Road 4", Weather());
        Assert.Contains("LevelOneEnd(Clone)", Spawned());

        // Level 8 shows rain, level 11 also sets the ambient intensity to 0.2, and level 5 moves
        // the truck to (-150, 0, 80).
        Play(8);
        Assert.Equal("Skybox e, light 0, Road 3", Weather());
        Assert.True(Active("Rain"));

        Play(11);
        Assert.Equal("Skybox d, light 0.2, Road 1", Weather());
        Assert.Equal(0.2f, RenderSettings.ambientIntensity);

        Play(5);
        Assert.Equal("Skybox day, light 1, Road 2", Weather());
        Assert.Equal("(-150.0, 0.0, 80.0)", Find("Truck").transform.position.ToString());

        // Level 26 matches no set-up branch. Eight clones still appear, the truck stays at the
        // origin, and all six groups stay on.
        Play(26);
        Assert.Equal(8, Spawned().Length);
        Assert.Equal("(0.0, 0.0, 0.0)", Find("Truck").transform.position.ToString());
        Assert.Equal(Groups, Groups.Where(Active));
        Assert.Equal("Skybox day, light 1, Road 2", Weather());
    }

    [Fact]
    public void ReachingTheEnd_ShowsTheResultPanelRequestsAnInterstitialAndUnlocksTheLevel()
    {
        Play(3, "1");
        // The trigger object is destroyed, the player's truck is hidden, one interstitial is
        // requested in mode "1", and the unlock key uses the current level number.
        Engine.Collide("Truck", "LevelComplete");
        Wait(0.02f);
        Assert.Null(Find("LevelComplete"));
        Assert.False(Active("PlayerTruck"));
        Assert.True(Active("LevelCompletePanel"));
        Assert.Equal(1, Interstitials);
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel3"));

        Play(25, "1");
        // Level 25 shows GameEndPanel instead of LevelCompletePanel.
        Engine.Collide("Truck", "LevelTwentyEnd");
        Wait(0.02f);
        Assert.True(Active("GameEndPanel"));
        Assert.False(Active("LevelCompletePanel"));
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockLevel25"));
    }

    [Fact]
    public void HittingABox_FailsOnceTwoSecondsLaterAndEverySecondFailureFreezesTime()
    {
        bool[] frozen = new bool[2];
        for (int run = 0; run < 2; run++)
        {
            Play(4, "3");
            // Two hits in the same frame still give one failure: the panel appears between 1.9 s
            // and 2.1 s, and the interstitial count rises by exactly one per run.
            Engine.Collide("Truck", "Box");
            Engine.Collide("Truck", "Box");
            Wait(1.9f);
            Assert.False(Active("LevelFailPanel"));
            Wait(0.2f);
            Assert.True(Active("LevelFailPanel"));
            Assert.False(Active("PlayerTruck"));
            Assert.Equal(run + 1, Interstitials);
            Wait(0.2f);
            // The freeze alternates between failures even across the reload between runs. The test
            // checks only that the two runs differ, not which of them freezes.
            frozen[run] = Time.timeScale == 0;
        }
        Assert.NotEqual(frozen[0], frozen[1]);
    }

    [Fact]
    public void Pause_ShowsThePanelAndFreezesTimeFiftyMillisecondsLaterAndResumeUndoesIt()
    {
        Play(1, "1");
        // The panel and the interstitial come at once, while timeScale is still 1 at 0.02 s and 0
        // by 0.08 s.
        Engine.Press(KeyCode.Escape);
        Wait(0.02f);
        Assert.True(Active("PausePanel"));
        Assert.False(Active("PlayerTruck"));
        Assert.Equal(1, Interstitials);
        Assert.Equal(1, Time.timeScale);
        Wait(0.06f);
        Assert.Equal(0, Time.timeScale);

        // After a resume, timeScale stays at 1 for 0.1 s, so the delayed freeze from the pause
        // does not fire later.
        Send("PlayUI", "OnResumeClick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Active("PausePanel"));
        Assert.True(Active("PlayerTruck"));
        Wait(0.1f);
        Assert.Equal(1, Time.timeScale);

        Send("PlayUI", "OnPauseClick");
        Assert.True(Active("PausePanel"));
    }

    [Fact]
    public void PlayScreenButtons_RestartStepBackGoNextAndGoHome()
    {
        Play(7);
        GameObject truck = Find("Truck");
        // The replay reloads the scene: the old Truck reference compares equal to null, and a new
        // Truck exists.
        Send("PlayUI", "onrply");
        Assert.True(Active("LoadingPanel"));
        Wait(0.02f);
        Assert.True(truck == null && Find("Truck") != null);

        // From level 7 this replay steps Level down to 6, which places the truck at (200, 0, -40).
        // From level 1 it stays at 1.
        Send("PlayUI", "OnLevelCompleteReplay");
        Wait(0.04f);
        Assert.Equal(6, PlayerPrefs.GetInt("Level"));
        Assert.Equal("(200.0, 0.0, -40.0)", Find("Truck").transform.position.ToString());
        PlayerPrefs.SetInt("Level", 1);
        Send("PlayUI", "OnLevelCompleteReplay");
        Wait(0.02f);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));

        // Next returns to MainMenu with LevelSelection open. Home, used after it, opens MainMenu
        // instead, so the level-selection choice does not carry over.
        Send("PlayUI", "onNextBtnClick");
        Wait(0.02f);
        Assert.Equal("MainMenu", Engine.sceneName);
        Assert.True(Active("LevelSelection") && !Active("MainMenu"));

        Engine.LoadScene("GamePlay");
        Send("PlayUI", "onHomeBtnClick");
        Wait(0.02f);
        Assert.True(Active("MainMenu") && !Active("LevelSelection"));
    }

    [Fact]
    public void SteeringButton_CyclesItsSpriteWithAnAdEverySecondClickAndTheLightButtonToggles()
    {
        Play(1, "2");
        string[] seen = new string[4];
        // The sprite cycles Tilt, Touch, Steer and back to Tilt. Two of the four clicks request an
        // interstitial, and the 1.1 s waits put clicks two apart 2.2 s apart, past the two-second
        // gate.
        for (int click = 0; click < seen.Length; click++)
        {
            Send("PlayUI", "OnTitlSteertouchClick");
            seen[click] = Sprite("TiltSteerTouch");
            Wait(1.1f);
        }
        Assert.Equal(new[] { "Tilt", "Touch", "Steer", "Tilt" }, seen);
        Assert.Equal(2, Interstitials);

        Send("PlayUI", "onLightBtnClick");
        Assert.Equal("LightOff", Sprite("LightButton"));
        Send("PlayUI", "onLightBtnClick");
        Assert.Equal("LightOn", Sprite("LightButton"));
    }

    [Fact]
    public void PlayScreenLabels_BecomeChinese()
    {
        Play(1);
        // Texts includes inactive panels, so the labels of every panel are checked without opening
        // any of them.
        Assert.Equal(new[] { "主菜单", "重玩", "继续", "暂停" }, Texts("PausePanel"));
        Assert.Equal(new[] { "加载中..." }, Texts("LoadingPanel"));
        Assert.Equal(new[] { "主菜单", "重玩", "关卡失败" }, Texts("LevelFailPanel"));
        Assert.Equal(new[] { "关卡胜利", "主菜单", "重玩", "下一关" }, Texts("LevelCompletePanel"));
        Assert.Equal(new[] { "主菜单", "重玩", "恭喜！" }, Texts("GameEndPanel"));
    }
}
