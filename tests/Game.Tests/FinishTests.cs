/*
 * Drives whole play-throughs of the first chapters through GameRun and checks three kinds of end
 * screen: after a level, after a chapter and after a big level. It also checks the rating prompt
 * that comes up before a chapter's end screen. Each test splits the printed output at every screen
 * echo and reads the coin counts off the panels, which shows that a first clear pays and a replay
 * shows +0. The step arrays are joined in play order, and each one expects the screen the previous
 * one left open, so they only work in that sequence.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class FinishTests
{
    /// <summary>
    /// Level 1, the tutorial, and level 2, each followed by a Next tap and a wait, so the following
    /// level is open when the next steps begin.
    /// </summary>
    static readonly string[] Levels1And2 = { "wait 2", "swipe CAT", "swipe ACT", "wait 4", "tap Button_Next", "wait 3",
        "swipe NOW", "swipe OWN", "swipe WON", "wait 4", "tap Button_Next", "wait 3" };
    /// <summary>
    /// Level 3 closes the first chapter and has no Next tap after it, because the rating prompt or
    /// the chapter end screen comes up in its place.
    /// </summary>
    static readonly string[] Level3 = { "swipe TEA", "swipe EAT", "swipe ATE", "wait 4" };
    /// <summary>
    /// Starts with the Next tap on the chapter end screen, then plays levels 4 and 5, each followed
    /// by Next, which leaves level 6 open.
    /// </summary>
    static readonly string[] Levels4And5 = { "tap Button_Next", "wait 3", "swipe STOP", "swipe TOP", "swipe POT", "swipe SPOT", "wait 4",
        "tap Button_Next", "wait 3", "swipe RATE", "swipe TEAR", "swipe EAR", "swipe RAT", "wait 4", "tap Button_Next", "wait 3" };
    /// <summary>
    /// Level 6 is Noon 3 in these runs, and its end screen carries the Sunrise title of the big
    /// level it closes.
    /// </summary>
    static readonly string[] Level6 = { "swipe LIME", "swipe MILE", "swipe LIE", "wait 6" };

    /// <summary>
    /// Flattens the step arrays into one command list for Play, in argument order.
    /// </summary>
    static string[] Join(params string[][] parts) { return parts.SelectMany(p => p).ToArray(); }

    // What each `screen` printed, in order (index 0 is the launch).
    static string[] Screens(string output) { return output.Split("> screen"); }

    [Fact]
    public void LevelEndScreenPaysAFirstClearOnlyAndBackAndNextMoveOn()
    {
        using (GameRun run = new GameRun())
        {
            // Plays level 1 and checks its end screen, goes back to the list, replays level 1 and
            // checks the end screen again, then moves on with Next; s[1] to s[4] are these four
            // screens in order.
            string[] s = Screens(run.Play("wait 2", "swipe CAT", "swipe ACT", "wait 6", "screen", "tap Button_Back", "wait 1", "screen",
                "tap Button_selected 1", "wait 2", "swipe CAT", "swipe ACT", "wait 6", "screen", "tap Button_Next", "wait 2", "screen", "quit"));
            // A first clear pays 10 coins into an empty box, so the box shows 10.
            Assert.Contains("== panel_billing_level\n  Text_title: Morning 1", s[1]);
            Assert.Contains("Text_reward_num: Knowledge points: 1\n  Text_coin_num: +10", s[1]);
            Assert.Contains("Text_coins_box_num: 10", s[1]);

            Assert.Contains("== Panel_SelectLevel", s[2]);
            Assert.DoesNotContain("Panel_Main", s[2]);
            Assert.DoesNotContain("panel_billing", s[2]);
            // Only the level after the highest solved one can be selected; Morning 3 stays
            // disabled because Morning 2 is not solved yet.
            Assert.Contains("Morning 1\n  Text_lv_status: Solved", s[2]);
            Assert.Contains("Morning 2\n  Text_lv_status: Unsolved\n  [Button_selected]", s[2]);
            Assert.Contains("Morning 3\n  Text_lv_status: Unsolved\n  [Button_disable]", s[2]);

            // The replay of a solved level pays nothing, so the box stays at 10.
            Assert.Contains("Text_coin_num: +0", s[3]);
            Assert.Contains("Text_coins_box_num: 10", s[3]);

            Assert.Contains("Text_title: Morning 2", s[4]);
            Assert.Contains("wheel: N O W", s[4]);
            Assert.DoesNotContain("panel_billing", s[4]);
        }
    }

    [Fact]
    public void RatingPanelsNoOpensTheChapterEndScreenWhichPaysLevelAndChapterOnce()
    {
        using (GameRun run = new GameRun())
        {
            // Turns the rating prompt down to open the chapter end screen, goes back to the Noon
            // list, and then replays Morning 3 through the level sets and the Morning list.
            string[] s = Screens(run.Play(Join(Levels1And2, Level3, new[] { "screen", "tap Button_no", "wait 4", "screen", "tap Button_Back", "wait 1",
                "screen", "tap Button_Play", "wait 1", "tap Button_Item_Play 1", "wait 1", "tap Button_selected 3", "wait 2" }, Level3,
                new[] { "wait 2", "screen", "quit" })));
            Assert.Contains("== Panel_Rate\n", s[1]);
            Assert.Contains("[Button_rate]", s[1]);
            Assert.DoesNotContain("panel_billing", s[1]);

            Assert.DoesNotContain("Panel_Rate", s[2]);
            Assert.Contains("== panel_billing_butter\n  Text_title: Morning", s[2]);
            // The +30 covers the level and the chapter together and takes the box from 23 to 53,
            // the same 23 that the rating test below reaches 123 from.
            Assert.Contains("Text_coin_num: +30", s[2]);
            Assert.Contains("Text_coins_box_num: 53", s[2]);

            // Back from a chapter end screen lists the next chapter, with its first level open.
            Assert.Contains("Text_level_name_box: Noon", s[3]);
            Assert.Contains("Noon 1\n  Text_lv_status: Unsolved\n  [Button_selected]", s[3]);

            // The replay of the chapter's last level: no second prompt, no pay.
            Assert.DoesNotContain("Panel_Rate", s[4]);
            Assert.Contains("Text_coin_num: +0", s[4]);
            Assert.Contains("Text_coins_box_num: 53", s[4]);
        }
    }

    [Fact]
    public void BigLevelEndScreenOpensAtItsLastLevelAndPaysLevelChapterAndBigLevelOnce()
    {
        using (GameRun run = new GameRun())
        {
            // Plays levels 1 to 5 with the rating turned down, checks the screen on level 6, and
            // plays level 6. It then goes back and replays level 6 as the third level of the
            // second chapter, checking the end screen both times.
            string[] s = Screens(run.Play(Join(Levels1And2, Level3, new[] { "tap Button_no", "wait 4" }, Levels4And5, new[] { "screen" }, Level6,
                new[] { "screen", "tap Button_Back", "wait 1", "screen", "tap Button_Play", "wait 1", "tap Button_Item_Play 2", "wait 1",
                "tap Button_selected 3", "wait 2" }, Level6, new[] { "screen", "quit" })));
            Assert.Contains("Text_title: Noon 3", s[1]);
            // The box holds 80 on arrival at level 6.
            Assert.Contains("Text_coins_box_num: 80", s[1]);

            Assert.Contains("== panel_billing_home_backer\n  Text_title: Sunrise", s[2]);
            // The +80 pays the level, the chapter and the big level together and takes the box
            // from 80 to 160; the replay checked in s[4] pays +0.
            Assert.Contains("Text_coin_num: +80", s[2]);
            Assert.Contains("Text_coins_box_num: 160", s[2]);

            // Back from the big-level end screen lists the Evening chapter, with its first level
            // open.
            Assert.Contains("Text_level_name_box: Evening", s[3]);
            Assert.Contains("Evening 1\n  Text_lv_status: Unsolved\n  [Button_selected]", s[3]);

            Assert.Contains("== panel_billing_home_backer", s[4]);
            Assert.Contains("Text_coin_num: +0", s[4]);
            Assert.Contains("Text_coins_box_num: 160", s[4]);
        }
    }

    [Fact]
    public void RatingPanelsRatePaysOneHundredOnceCountsUpClosesAndOpensTheEndScreen()
    {
        using (GameRun run = new GameRun())
        {
            // Taps rate twice in a row. After 0.1 s the panel is still counting coins up; 2 s
            // later it has closed and the chapter end screen is open.
            string output = run.Play(Join(Levels1And2, Level3,
                new[] { "tap Button_rate", "tap Button_rate", "wait 0.1", "screen", "wait 2", "screen", "quit" }));
            string[] s = Screens(output);
            // Two taps lead to a single market call.
            Assert.Single(Regex.Matches(output, @"\[ad\] gotoMarket"));
            // The lazy match takes the first coin count printed under the rate panel, which is the
            // value in the middle of the count.
            int shown = int.Parse(Regex.Match(s[1], @"== Panel_Rate\n(?:.*\n)*?  Text_coins_box_num: (\d+)").Groups[1].Value);
            // A value from 24 to 122 has left the starting 23 and has not yet reached 123.
            Assert.InRange(shown, 24, 122);
            // This section runs up to the next screen echo, so it also holds the final 123, which
            // is 23 plus the 100 for rating.
            Assert.Contains("Text_coins_box_num: 123", s[1]);
            Assert.DoesNotContain("Panel_Rate", s[2]);
            Assert.Contains("== panel_billing_butter", s[2]);
            // 123 plus the chapter's 30.
            Assert.Contains("Text_coins_box_num: 153", s[2]);
        }
    }

    [Fact]
    public void RatingStarPanelWhereTheStoreCannotBeReachedThanksThenOpensTheEndScreen()
    {
        using (GameRun run = new GameRun())
        {
            // Set before Play, so only the spawned process sees it.
            run.Environment["PHONE_CAN_RATE"] = "false";
            // With the store out of reach, a star panel replaces the rate panel. After three stars
            // and 0.5 s the star panel is still up, 1 s later a thanks panel shows, and OK opens
            // the end screen.
            string[] s = Screens(run.Play(Join(Levels1And2, Level3, new[] { "screen", "tap Button_star_3", "wait 0.5", "screen",
                "wait 1", "screen",                "tap Button_ok", "wait 1", "screen", "quit" })));
            Assert.Contains("== Panel_Rate_Star", s[1]);
            Assert.DoesNotContain("== Panel_Rate\n", s[1]);
            Assert.Contains("== Panel_Rate_Star", s[2]);
            Assert.DoesNotContain("Panel_Rate_Thanks", s[2]);
            Assert.Contains("== Panel_Rate_Thanks", s[3]);
            Assert.DoesNotContain("Panel_Rate_Star", s[3]);
            Assert.Contains("== panel_billing_butter", s[4]);
            // The chapter still pays +30, as it does when the prompt is turned down.
            Assert.Contains("Text_coin_num: +30", s[4]);
            Assert.DoesNotContain("Panel_Rate", s[4]);
        }
    }
}
