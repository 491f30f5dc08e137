/*
 * Drives the ad manager through the callback names it receives from the Android side via
 * Engine.Send, then counts the "[Android] ..." lines written to the captured console to see which
 * requests went out. Gap waits past the manager's two-second gates, so each call in a row is
 * judged on its own. Every test calls OpenMenu first: it loads MainMenu, which creates the
 * manager, and sends the ad mode.
 */
using UnityEngine;
using Xunit;

/// <summary>Job 18, the ad manager, and the ad rules that the other jobs rest on.</summary>
public class AdsTests : GameTest
{
    /// <summary>One call a time, a gap after each: "+" where it requested an interstitial, else "-".</summary>
    string Pattern(string target, string method, int times)
    {
        // One character per call, so "--+" means that only the third of three calls raised the
        // interstitial count.
        string pattern = "";
        for (int call = 0; call < times; call++)
        {
            // Comparing before and after, rather than using the total, ignores requests that
            // earlier steps of the same test already logged.
            int before = Interstitials;
            Send(target, method);
            pattern += Interstitials > before ? "+" : "-";
            // Without this wait, the next call would fall inside the two-second gate and show "-"
            // for a reason that has nothing to do with its counter.
            Gap();
        }
        return pattern;
    }

    [Fact]
    public void AdManager_KeepsOneInstanceAndAnswersTheNativeCallbacks()
    {
        // Loading MainMenu a second time keeps the first instance and a single root object, and
        // logs the native init call only once.
        OpenMenu();
        Ads_Manager first = Ads_Manager.Instance;
        OpenMenu();
        Assert.Same(first, Ads_Manager.Instance);
        Assert.Single(Engine.Roots, o => o.name == "Ads_Manager");
        Assert.Equal(1, Count("[Android] AllgetInt()"));

        // Mode "0" from OpenMenu stops both timed requests before they reach the Android side.
        Send("Ads_Manager", "AllGGTimeChaPin");
        Send("Ads_Manager", "AllGGTimeShipin");
        Assert.Equal(0, Interstitials + Count("[Android] GGShiPin()"));

        // A close with no GGSuccess before it logs Toast4. After GGSuccess, the close logs the
        // success message instead of a second Toast4.
        Send("Ads_Manager", "GGClose", "early");
        Assert.Equal(1, Count("[Android] Toast4()"));
        Send("Ads_Manager", "GGSuccess", "done");
        Send("Ads_Manager", "GGClose", "done");
        Assert.Equal(1, Count("[Android] Toast4()"));
        Assert.Contains("激励成功关闭done", Log);
        Send("Ads_Manager", "GGFail", "no fill");
        Assert.Contains("[Android] Toast3()", Log);

        Send("Ads_Manager", "JifeiIDSuccess", "7");
        Send("Ads_Manager", "CeshiIDSuccess", "8");
        Assert.Contains("计费取值7\n测试取值8", Log);
    }

    [Fact]
    public void AdGates_DropARequestWithinTwoSecondsOfTheLastRequestOrOfTheLastClose()
    {
        // In mode "1", a second request straight after the first is dropped and logs the repeat
        // message. After a Gap, the next request goes through.
        OpenMenu("1");
        Send("Ads_Manager", "AllGGTimeChaPin");
        Send("Ads_Manager", "AllGGTimeShipin");
        Assert.Equal(1, Interstitials);
        Assert.Equal(0, Count("[Android] GGShiPin()"));
        Assert.Contains("广告重复调用", Log);
        Gap();
        Send("Ads_Manager", "AllGGTimeShipin");
        Assert.Equal(1, Count("[Android] GGShiPin()"));

        Gap();
        // The gate also counts from the last close: 1.9 s after GGClose1 is still inside it, and
        // 0.2 s more (2.1 s) is past it.
        Send("Ads_Manager", "GGClose1", "closed");
        Wait(1.9f);
        Send("Ads_Manager", "AllGGTimeChaPin");
        Assert.Equal(1, Interstitials);
        Wait(0.2f);
        Send("Ads_Manager", "AllGGTimeChaPin");
        Assert.Equal(2, Interstitials);
    }

    [Fact]
    public void BackFromTheBackground_RequestsAnInterstitialOnlyAfterTenSecondsAndWithAdsOn()
    {
        // A pause of 9.9 s does not count as a return from the background, but exactly 10 s does.
        // Switching to mode "0" then stops the request.
        OpenMenu("2");
        Engine.Pause();
        Wait(9.9f);
        Engine.Resume();
        Assert.Equal(0, Interstitials);
        Engine.Pause();
        Wait(10);
        Engine.Resume();
        Assert.Equal(1, Interstitials);

        Gap();
        Send("Ads_Manager", "AdsIDPaySuccess", "0");
        Engine.Pause();
        Wait(10);
        Engine.Resume();
        Assert.Equal(1, Interstitials);
    }

    [Fact]
    public void AdCounters_RequestOnTheirOwnVisitsInEachMode()
    {
        // In mode "2", the first visits give "--+" for the colours panel and "-+" for the level
        // panel, and each action keeps its own count.
        OpenMenu("2");
        Assert.Equal("--+", Pattern("MenuManager", "ColorsPanelAD", 3));
        Assert.Equal("-+", Pattern("MenuManager", "LevelPanelAD", 2));
        // Mode "3" shortens both patterns. Mode "0" never requests and leaves the saved
        // "ColorsPanel" count at 0.
        Send("Ads_Manager", "AdsIDPaySuccess", "3");
        Assert.Equal("-+", Pattern("MenuManager", "ColorsPanelAD", 2));
        Assert.Equal("++", Pattern("MenuManager", "LevelPanelAD", 2));
        Send("Ads_Manager", "AdsIDPaySuccess", "0");
        Assert.Equal("---", Pattern("MenuManager", "ColorsPanelAD", 3));
        Assert.Equal(0, PlayerPrefs.GetInt("ColorsPanel"));

        // In GamePlay with mode "1", a level failure requests on its second call, but the steering
        // action does not request in either of its two calls.
        Play(1, "1");
        Assert.Equal("-+", Pattern("Truck", "LevelFailAD", 2));
        Assert.Equal("--", Pattern("PlayUI", "SteertouchAD", 2));
    }
}
