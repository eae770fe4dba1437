/*
 * These tests check the game's ad behaviour in two ways. Most of them replay command scripts
 * through a GameRun and compare the "> " command echoes and "[ad] ..." lines it prints, or the
 * panel dumps that follow each "screen" command. The rest call the SDK helper classes directly,
 * using reflection to set or read their private members. Playing Tutorial first and then a second
 * script in the same run makes the second script start from a later launch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MagicSDK;
using UnityEngine;
using Xunit;

public class AdTests
{
    // After the tutorial, the second launch opens the home page with 10 coins.
    static string[] Tutorial = { "wait 2", "swipe CAT", "swipe ACT", "wait 3", "quit" };

    /// <summary>
    /// Keeps only the echoed commands (lines starting "&gt; ") and the lines starting with one of
    /// the given prefixes, joined with "\n". This shows where each ad call falls between commands.
    /// For example, the lines "&gt; wait 6", "[ad] showInterstitial main" and "[log] x" with the
    /// kind "[ad] showInterstitial" keep the first two.
    /// </summary>
    static string Lines(string output, params string[] kinds)
    {
        return string.Join("\n", output.Split('\n').Where(l => l.StartsWith("> ") || kinds.Any(l.StartsWith)));
    }

    [Fact]
    public void BannerShowsOnceIsShownAgain30SecondsLaterAndHides()
    {
        using (GameRun run = new GameRun())
        {
            run.Play(Tutorial);
            string output = run.Play("tap Button_Play", "tap Button_Item_Play", "wait 31", "tap Button_Play",
                "tap Button_back", "wait 31", "quit");
            // The first hideBanner comes before any echoed command, so the launch itself prints
            // it. The banner is then shown after Play and shown again after the 31-second wait.
            // Play hides it and then shows it, back hides it, and the final 31-second wait adds
            // nothing.
            Assert.Equal("[ad] hideBanner\n> tap Button_Play\n[ad] showBanner 1 main\n> tap Button_Item_Play\n> wait 31\n"
                + "[ad] showBanner 1 main\n> tap Button_Play\n[ad] hideBanner\n[ad] showBanner 1 main\n"
                + "> tap Button_back\n[ad] hideBanner\n> wait 31\n> quit", Lines(output, "[ad] showBanner", "[ad] hideBanner"));
        }
    }

    [Fact]
    public void ThirtySecondsWithoutAPressInPlayShowTheMainInterstitial()
    {
        using (GameRun run = new GameRun())
        {
            string output = run.Play("wait 25", "swipe AT", "wait 25", "wait 6", "quit");
            // Only one interstitial is expected. The swipe at 25 s restarts the 30-second count,
            // the next 25 s is not enough, and the extra 6 s makes 31 s.
            Assert.Equal("> wait 25\n> swipe AT\n> wait 25\n> wait 6\n[ad] showInterstitial main\n> quit",
                Lines(output, "[ad] showInterstitial"));
        }
    }

    [Fact]
    public void EachFinishedVideoPays25Coins()
    {
        using (GameRun run = new GameRun())
        {
            run.Play(Tutorial);
            string output = run.Play("tap Button_Play", "tap Button_Item_Play", "wait 2", "tap Button_selected 2", "wait 3",
                "tap Button_Tip", "tap Button_Tip", "screen", "tap Button_Go", "tap Button_Go", "wait 3", "screen", "quit");
            // screens[0] holds everything before the first "screen" command, and screens[1] and
            // screens[2] hold the first and second dumps with whatever follows them.
            string[] screens = output.Split("> screen");
            Assert.Contains("== Panel_PayTip\n  Text_coins_box_num: 0\n", screens[1]);
            // Splitting on the call text gives one more piece than it has matches, so this counts
            // exactly two videos.
            Assert.Equal(2, screens[1].Split("[ad] showVideo main").Length - 1);
            // Two finished videos at 25 coins each take the box from the 0 shown on the tip panel
            // to 50.
            Assert.Contains("== Panel_Main\n  Text_title: Morning 2\n  [Image_coins_box]\n  Text_coins_box_num: 50\n", screens[2]);
            Assert.DoesNotContain("Panel_PayTip", screens[2]);
        }
    }

    [Fact]
    public void RatingInTheStorePays100CoinsOnce()
    {
        using (GameRun run = new GameRun())
        {
            run.Play(Tutorial);
            string output = run.Play("tap Button_Rating", "tap Button_rate", "wait 2", "screen", "tap Button_Setting", "screen", "quit");
            string[] screens = output.Split("> screen");
            Assert.Contains("[ad] gotoMarket", screens[0]);
            // 110 is the 10 coins the second launch starts with plus 100 for rating.
            Assert.Contains("== Panel_Home\n  [Button_coins_box]\n  Text_coins_box_num: 110\n", screens[1]);
            Assert.DoesNotContain("Button_Rating", screens[1]);
            Assert.DoesNotContain("Button_Rate", screens[2]);
        }
    }

    [Fact]
    public void OnlineConfigGivesOneKeysValueOrEmpty()
    {
        // A number comes back as written and a quoted value without its quotes. A missing key, an
        // empty text or null each give "".
        Assert.Equal("30.5", MagicSDKUtil.ParseUMengOnlineConfig("{\"open\":1,\"cdSeconds\":30.5}", "cdSeconds"));
        Assert.Equal("1", MagicSDKUtil.ParseUMengOnlineConfig("{\"open\":\"1\"}", "open"));
        Assert.Equal("https://a.b/c?d=e", MagicSDKUtil.ParseUMengOnlineConfig("{\"FB_event_icon_url\":\"https://a.b/c?d=e\"}", "FB_event_icon_url"));
        Assert.Equal("", MagicSDKUtil.ParseUMengOnlineConfig("{\"open\":1}", "rate"));
        Assert.Equal("", MagicSDKUtil.ParseUMengOnlineConfig("", "open"));
        Assert.Equal("", MagicSDKUtil.ParseUMengOnlineConfig(null, "open"));
    }

    /// <summary>
    /// GetField gives null for an unknown name, so a mistyped field name ends in a
    /// NullReferenceException instead of a silent no-op.
    /// </summary>
    static void Set(object o, string field, object value)
    {
        o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(o, value);
    }

    /// <summary>
    /// The assertions treat _lastPlayTimes moving to Time.time as an interstitial having been
    /// shown.
    /// </summary>
    static float Last(MFineBootDataHelper h)
    {
        return (float)typeof(MFineBootDataHelper).GetField("_lastPlayTimes", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(h);
    }

    [Fact]
    public void InterstitialsFollowTheRateGateCooldownAndOpenFlags()
    {
        MFineBootDataHelper h = new GameObject("helper").AddComponent<MFineBootDataHelper>();
        Set(h, "globalInterAdArgs", new MGlobalInterAdArgs(30, 1));
        Set(h, "pauseInterAdArgs", new MPauseInterAdArgs(1));
        Set(h, "overInterAdArgs", new MOverInterAdArgs(0));
        // With the last play 31 s ago, the pause call with false and the over call with true
        // change nothing. At 29 s ago the pause call with true also changes nothing. Only the
        // pause call with true at 31 s ago sets the time to now.
        float away = Time.time - 31;
        Set(h, "_lastPlayTimes", away);
        h.ShowPauseInterAd(false);
        h.ShowOverInterAd(true);
        Assert.Equal(away, Last(h));
        Set(h, "_lastPlayTimes", Time.time - 29);
        h.ShowPauseInterAd(true);
        Assert.Equal(Time.time - 29, Last(h));
        Set(h, "_lastPlayTimes", away);
        h.ShowPauseInterAd(true);
        Assert.Equal(Time.time, Last(h));

        // No online settings here: InitParams turns every interstitial off again.
        Set(h, "_lastPlayTimes", away);
        h.InitParams();
        h.ShowPauseInterAd(true);
        Assert.Equal(away, Last(h));
        // Without a video there is no revive chance, whatever the settings.
        Set(h, "_MReviveVideoAdArgs", new MReviveVideoAdArgs(1, 1));
        Assert.False(h.IshasReviveChance(1));
    }

    [Fact]
    public void SdkMessagesRunTheCallbackSetForThem()
    {
        MagicAndroidSDK sdk = new GameObject("sdk").AddComponent<MagicAndroidSDK>();
        string log = "";
        sdk.SetVideoCallBack(() => log += "R", () => log += "C");
        // A message with only three comma-separated fields throws, so every message that follows
        // carries a fourth.
        Assert.Throws<IndexOutOfRangeException>(() => sdk.GetSDKMessage("onRewarded,video,main"));
        sdk.GetSDKMessage("onAdClosed,video,main,x");
        sdk.SetVideoCallBack(() => log += "r", () => log += "c");
        sdk.GetSDKMessage("onRewarded,video,main,x");
        sdk.GetSDKMessage("onAdClosed,video,main,x");
        // The first close, with no reward before it, runs the close callback ("C"). The second
        // SetVideoCallBack replaces both callbacks, so the reward adds "r" and the close after it
        // adds nothing.
        Assert.Equal("Cr", log);

        log = "";
        sdk.SetIntertialADClosedCallback(() => log += "a");
        sdk.SetIntertialADClosedCallback(() => log += "b");
        sdk.GetSDKMessage("onAdClosed,interstitial,main,x");
        sdk.GetSDKMessage("onAdClosed,interstitial,main,x");
        sdk.GetSDKMessage("onRewarded,interstitial,main,x");
        // The second setter replaces the first, each interstitial close runs "b", and a reward
        // message for an interstitial runs nothing.
        Assert.Equal("bb", log);

        List<string> rewards = new List<string>();
        MagicAndroidSDK.OnGetTaskRewardsCallBack = (name, count) => rewards.Add(name + count);
        MethodInfo task = typeof(MagicAndroidSDK).GetMethod("GetTaskRewardsCallBack", BindingFlags.Instance | BindingFlags.NonPublic);
        task.Invoke(sdk, new object[] { "coin,50" });
        task.Invoke(sdk, new object[] { "coin" });
        // The callback is static, so it is cleared before asserting to keep it out of other tests.
        // "coin" without a count adds no entry.
        MagicAndroidSDK.OnGetTaskRewardsCallBack = null;
        Assert.Equal(new[] { "coin50" }, rewards);
    }

    [Fact]
    public void LorrofenSdkAsksThePhoneWhetherAVideoIsReady()
    {
        Assert.True(new GameObject("sdk").AddComponent<LorrofenSDK>().HasVideo());
    }

    /// <summary>
    /// Logs one letter per call followed by its code, so the order of calls can be read back from
    /// log.
    /// </summary>
    class Recorder : IAdCallback
    {
        public string log = "";
        public void OnFaild(int errCode, string msg) { log += "F" + errCode; }
        public void OnSuccess(int resultCode, string msg) { log += "S" + resultCode; }
        public void OnMessage(int code, string msg) { log += "M" + code; }
    }

    [Fact]
    public void AdCallBackHandsEachJavaCallToItsNamesake()
    {
        Recorder r = new Recorder();
        AdCallBack proxy = new AdCallBack(r);
        // Each Java-style method name reaches the IAdCallback method of the same name, with the
        // int argument passed through.
        proxy.Invoke("onFaild", new object[] { 1, "" });
        proxy.Invoke("onSuccess", new object[] { 5, "" });
        proxy.Invoke("onMessage", new object[] { 5, "" });
        Assert.Equal("F1S5M5", r.log);
    }
}
