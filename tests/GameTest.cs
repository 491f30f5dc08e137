using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from clean PlayerPrefs in a file of its own, an empty engine with the example's
/// scenes registered, the scripts' shared static state reset, and the console captured.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly StringWriter output = new StringWriter();
    readonly TextWriter console = Console.Out;
    readonly string prefs = Path.GetTempFileName();

    protected GameTest()
    {
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
        Console.SetOut(output);
        Relaunch();
        Scenes.Register();
    }

    public void Dispose()
    {
        Console.SetOut(console);
        File.Delete(prefs);
    }

    /// <summary>A new process: the engine and the scripts' statics start again, PlayerPrefs stay.</summary>
    protected static void Relaunch()
    {
        Engine.Reset();
        Ads_Manager.Instance = null;
        Ads_Manager.GGTime = Ads_Manager.GGRepeat = 0;
        PlayUI.IsNextLevelButtonClick = false;
    }

    protected string Log
    {
        get { return output.ToString(); }
    }

    protected int Count(string text)
    {
        return Log.Split(text).Length - 1;
    }

    /// <summary>Interstitial requests that reached the Android side.</summary>
    protected int Interstitials
    {
        get { return Count("[Android] GGinit()"); }
    }

    protected static void Wait(float seconds)
    {
        Engine.Wait(seconds, Scenes.FrameLength);
    }

    /// <summary>Longer than both 2-second gates of Ads_Manager.</summary>
    protected static void Gap()
    {
        Wait(2.1f);
    }

    protected static void Send(string target, string method, object argument = null)
    {
        Engine.Send(target, method, argument?.ToString());
    }

    protected static GameObject Find(string name)
    {
        return Program.Find(name);
    }

    protected static bool Active(string name)
    {
        return Find(name).activeSelf;
    }

    protected static string[] Texts(string panel)
    {
        return Find(panel).GetComponentsInChildren<Text>(true).Select(t => t.text).ToArray();
    }

    protected static string Sprite(string button)
    {
        return Find(button).GetComponent<Image>().sprite.name;
    }

    protected static MenuManager Menu()
    {
        return Find("MenuManager").GetComponent<MenuManager>();
    }

    /// <summary>MainMenu after the splash, in the ad mode that the Android side sends.</summary>
    protected static void OpenMenu(string mode = "0")
    {
        Engine.LoadScene("MainMenu");
        Wait(0.1f);
        Send("Ads_Manager", "AdsIDPaySuccess", mode);
    }

    protected static void Play(int level, string mode = "0")
    {
        OpenMenu(mode);
        PlayerPrefs.SetInt("Level", level);
        Engine.LoadScene("GamePlay");
        Wait(0.1f);
    }
}
