/*
 * Covers the menus that can be reached from the home screen: the home counts and buttons, the
 * level-set pages, the level list, settings, the help pages, and the hint offer with its video
 * reward. Each test first finishes the tutorial in one process through AtHome, then starts a
 * second process on the same data folder, so the output begins on Panel_Home with 10 coins. After
 * and Between cut the output into sections at the "> command" echoes, and the assertions run on
 * those sections.
 */
using System.Linq;
using Xunit;

public class MenuTests
{
    // Plays the tutorial, so the next launch on the same data folder opens the home screen.
    static GameRun AtHome()
    {
        // The caller owns the returned run and must dispose it, which deletes its data folder.
        GameRun run = new GameRun();
        run.Play("wait 2", "swipe CAT", "swipe ACT", "wait 3", "quit");
        return run;
    }

    static string After(string output, string command)
    {
        // Takes everything from the last echo of the command to the end of the output, so a
        // repeated command yields only what follows its final use. If the command was never
        // echoed, LastIndexOf returns -1 and Substring throws.
        return output.Substring(output.LastIndexOf("> " + command + "\n"));
    }

    // From the first echo of one command to the first echo of a later one.
    static string Between(string output, string from, string to)
    {
        // The end is searched from a onward, so an echo of to that comes before from is ignored.
        int a = output.IndexOf("> " + from + "\n");
        // If either echo is missing, a negative index or length reaches IndexOf or Substring,
        // which throws.
        return output.Substring(a, output.IndexOf("> " + to + "\n", a) - a);
    }

    [Fact]
    public void HomeShowsItsCountsAndItsButtonsAct()
    {
        using (GameRun run = AtHome())
        {
            // Taps the coin box, presses Escape, opens rating from home, rates, waits while the
            // reward counts up, and then opens Play.
            string o = run.Play("tap Button_coins_box", "key Escape", "tap Button_Rating", "screen",
                "tap Button_rate", "wait 3", "screen", "tap Button_Play", "screen", "quit");
            // The tutorial leaves 10 coins in the box and 1 in the cap box.
            Assert.Contains("== Panel_Home\n  [Button_coins_box]\n  Text_coins_box_num: 10\n  Text_cap_box_num: 1", o);
            Assert.Contains("> tap Button_coins_box\n[toast] Coming soon!", o);
            // Escape on home plays a click and asks for the exit ad.
            Assert.Contains("> key Escape\n[sound] click\n[ad] showExit", o);
            Assert.Contains("== Panel_Rate", After(o, "tap Button_Rating"));
            string rated = After(o, "wait 3");
            // 10 + 100 for rating, and afterwards the home rating button is no longer shown.
            Assert.Contains("Text_coins_box_num: 110", rated);
            Assert.DoesNotContain("Button_Rating", rated);
            string play = After(o, "tap Button_Play");
            Assert.Contains("== Panel_SelectLvSet", play);
            Assert.DoesNotContain("Panel_Home", play);
        }
    }

    [Fact]
    public void LevelSetsTurnPagesShowChaptersAndOpenTheLevelList()
    {
        using (GameRun run = AtHome())
        {
            // Opens the level sets, turns to the right page, taps the coin box, goes back home,
            // then reopens the sets and enters the first chapter.
            string o = run.Play("tap Button_Play", "screen", "tap Button_right", "screen", "tap Button_coins_box",
                "tap Button_back", "screen", "tap Button_Play", "tap Button_Item_Play", "screen", "quit");
            // The part between the first screen and the right tap holds the first page alone.
            string page1 = Between(o, "screen", "tap Button_right");
            Assert.Contains("Text_title: Sunrise", page1);
            Assert.Contains("Text_level_name: Morning\n  Text_level_max_letters_num: Max 3 letters\n  Text_level_id: 3\n  [Button_Item_Play]", page1);
            // Night appears on the first page, but its play button is disabled for a player who
            // has only finished the tutorial.
            Assert.Contains("Text_level_name: Night\n  Text_level_max_letters_num: Max 6 letters\n  Text_level_id: 13\n  [Button_Item_Play_disable]", page1);
            // The first page has only a right arrow and the second only a left arrow, so there are
            // two pages.
            Assert.Contains("[Button_right]", page1);
            Assert.DoesNotContain("[Button_left]", page1);
            string page2 = Between(o, "tap Button_right", "tap Button_coins_box");
            Assert.Contains("[Button_left]", page2);
            Assert.DoesNotContain("[Button_right]", page2);
            Assert.Contains("> tap Button_coins_box\n[toast] Coming soon!", o);
            string back = Between(o, "tap Button_back", "tap Button_Item_Play");
            Assert.Contains("== Panel_Home", back);
            Assert.DoesNotContain("Panel_SelectLvSet", back);
            string list = After(o, "tap Button_Item_Play");
            Assert.Contains("== Panel_SelectLevel", list);
            Assert.Contains("Text_level_name_box: Morning", list);
        }
    }

    [Fact]
    public void LevelListMarksLevelsGoesBackAndStartsAnOpenLevel()
    {
        using (GameRun run = AtHome())
        {
            // Opens the Morning list, leaves it through its Play button, reopens it and starts
            // level 2.
            string o = run.Play("tap Button_Play", "tap Button_Item_Play", "wait 2", "screen", "tap Button_Play", "screen",
                "tap Button_Item_Play", "wait 2", "tap Button_selected 2", "wait 2", "screen", "quit");
            // The Play tap on home shows a banner.
            Assert.Contains("> tap Button_Play\n[sound] click\n[ad] showBanner 1 main", o);
            // Runs from the first screen up to the level-2 tap, so it holds the list, the step
            // back and the reopened list.
            string list = Between(o, "screen", "tap Button_selected 2");
            // Morning 1 is solved, Morning 2 is open and Morning 3 is disabled, printed in that
            // order.
            Assert.Contains("Text_lv_name: Morning 1\n  Text_lv_status: Solved\n  [Button_selected]\n"
                + "  [Button_level_small_box]\n  Text_lv_name: Morning 2\n  Text_lv_status: Unsolved\n  [Button_selected]\n"
                + "  [Button_level_small_box]\n  Text_lv_name: Morning 3\n  Text_lv_status: Unsolved\n  [Button_disable]\n", list);
            // The banner stays up while the list is open; only leaving the list hides it.
            Assert.DoesNotContain("hideBanner", Between(o, "tap Button_Item_Play", "tap Button_Play"));
            string back = list.Substring(list.IndexOf("> tap Button_Play\n"));
            Assert.StartsWith("> tap Button_Play\n[sound] click\n[ad] hideBanner\n", back);
            Assert.Contains("== Panel_SelectLvSet", back);
            // Cut off at the reopening tap, so the list opened again afterwards does not count
            // here.
            Assert.DoesNotContain("Panel_SelectLevel", back.Substring(0, back.IndexOf("> tap Button_Item_Play")));
            string play = After(o, "tap Button_selected 2");
            // Starting a level reports it by its number.
            Assert.Contains("[report] startLevel level_2", play);
            Assert.Contains("== Panel_Main\n  Text_title: Morning 2", play);
            Assert.Contains("wheel: N O W", play);
        }
    }

    [Fact]
    public void LockedChapterAndLockedLevelOpenNothing()
    {
        using (GameRun run = AtHome())
        {
            // Taps locked entries in the level sets, then in the Morning list taps the disabled
            // button and the third level's box.
            string o = run.Play("tap Button_Play", "tap Button_Item_Play_disable", "tap Button_level_big_box 2", "wait 1", "screen",
                "tap Button_Item_Play", "wait 2", "tap Button_disable", "tap Button_level_small_box 3", "wait 1", "screen", "quit");
            string sets = Between(o, "tap Button_Item_Play_disable", "tap Button_Item_Play");
            Assert.Contains("== Panel_SelectLvSet", sets);
            Assert.DoesNotContain("Panel_SelectLevel\n", sets);
            string list = After(o, "tap Button_disable");
            Assert.Contains("== Panel_SelectLevel", list);
            Assert.DoesNotContain("Panel_Main", list);
            // None of these taps starts a level, so no start report is printed.
            Assert.DoesNotContain("startLevel", list);
        }
    }

    [Fact]
    public void SettingsSwitchMusicOpenHelpAndRatingAndClose()
    {
        using (GameRun run = AtHome())
        {
            // Opens settings, turns music off, opens help, leaves help and opens rating, turns
            // rating down, and closes settings.
            string o = run.Play("tap Button_Setting", "screen", "tap Toggle_Music", "screen", "tap Button_how_to_play", "screen",
                "tap Button_Back", "tap Button_Rate", "screen", "tap Button_no", "tap Button_Close", "screen", "quit");
            // A fresh run has both music and sound switched on.
            Assert.Contains("== Panel_SettingDialog\n  Text_title: Settings\n  Text_Music: Music\n  [x] Toggle_Music\n  Text_Sound: Sound\n  [x] Toggle_Sound", o);
            Assert.Contains("[ ] Toggle_Music\n  Text_Sound: Sound\n  [x] Toggle_Sound", After(o, "tap Toggle_Music"));
            Assert.Contains("== Panel_HowToPlay", After(o, "tap Button_how_to_play"));
            string rate = After(o, "tap Button_Rate");
            Assert.Contains("== Panel_Rate", rate);
            // Help's Back returns to settings, so Rate opens the rating panel with no help panel
            // behind it.
            Assert.DoesNotContain("Panel_HowToPlay", rate);
            string closed = After(o, "tap Button_Close");
            Assert.Contains("== Panel_Home", closed);
            Assert.DoesNotContain("Panel_SettingDialog", closed);
        }
    }

    [Fact]
    public void SoundSettingOutlivesARelaunch()
    {
        using (GameRun run = AtHome())
        {
            // The first process turns sound off and quits; the second checks that the setting
            // held.
            run.Play("tap Button_Setting", "tap Toggle_Sound", "quit");
            string o = run.Play("tap Button_Setting", "screen", "tap Button_Close", "tap Button_Play", "quit");
            Assert.Contains("[x] Toggle_Music\n  Text_Sound: Sound\n  [ ] Toggle_Sound", o);
            // With sound off, not even the click of a tap is printed.
            Assert.DoesNotContain("[sound]", o);
        }
    }

    [Fact]
    public void HowToPlayTurnsThreePagesThenCloses()
    {
        using (GameRun run = AtHome())
        {
            // Taps Next three times: the first two turn the pages, and the third, on the page
            // labelled OK, closes help.
            string o = run.Play("tap Button_Setting", "tap Button_how_to_play", "screen", "tap Button_Next", "screen",
                "tap Button_Next", "screen", "tap Button_Next", "screen", "quit");
            Assert.Contains("== Panel_HowToPlay\n  Text_title: Swipe to spell\n  Text_desc: Swipe across the letters on the wheel to spell a word.\n"
                + "  [Button_Back]\n  [Button_Next]\n  Text: Next", o);
            Assert.Contains("Text_title: Fill the grid", o);
            Assert.Contains("Text_title: Hints and bonus words\n  Text_desc: Stuck? Use a hint to reveal a letter. Extra words you find earn coins.\n"
                + "  [Button_Back]\n  [Button_Next]\n  Text: OK", o);
            // After takes the last echo, so this is what the third Next printed.
            string closed = After(o, "tap Button_Next");
            Assert.Contains("== Panel_SettingDialog", closed);
            Assert.DoesNotContain("Panel_HowToPlay", closed);
        }
    }

    // Level 2 with the tutorial's 10 coins: the first hint spends them, the second opens the offer.
    static string[] AtOffer(params string[] then)
    {
        // Goes from home through Play and the first chapter's list into level 2, so the caller's
        // steps run on the open offer panel.
        return new[] { "tap Button_Play", "tap Button_Item_Play", "tap Button_selected 2", "wait 2",
            "tap Button_Tip", "tap Button_Tip", "screen" }.Concat(then).ToArray();
    }

    [Fact]
    public void HintWithTooFewCoinsOffersAVideoAndCloses()
    {
        using (GameRun run = AtHome())
        {
            // Closing the offer returns to the level without a video and without coins.
            string o = run.Play(AtOffer("tap Button_Close", "screen", "quit"));
            Assert.Contains("== Panel_PayTip\n  Text_coins_box_num: 0\n  Text_desc: Not enough coins. Watch a video to get 25 coins!\n"
                + "  [Button_Go]\n  Text: Watch\n  [Button_Close]", o);
            string closed = After(o, "tap Button_Close");
            Assert.Contains("== Panel_Main", closed);
            Assert.DoesNotContain("Panel_PayTip", closed);
            Assert.DoesNotContain("showVideo", closed);
        }
    }

    [Fact]
    public void WatchedVideoPaysTwentyFiveCoinsCountingUpAndCloses()
    {
        using (GameRun run = AtHome())
        {
            // Starts the video, checks the box after 0.4 s while it counts up, then checks again
            // after a further second.
            string o = run.Play(AtOffer("tap Button_Go", "wait 0.4", "screen", "wait 1", "screen", "quit"));
            Assert.Contains("> tap Button_Go\n[sound] click\n[ad] showVideo main", o);
            string counting = After(o, "wait 0.4");
            // In the middle of the count the box prints a value starting with 1, so it has moved
            // off 0.
            Assert.Contains("== Panel_PayTip\n  Text_coins_box_num: 1", counting);
            string done = After(o, "wait 1");
            Assert.Contains("[sound] coin", done);
            Assert.DoesNotContain("Panel_PayTip", done);
            Assert.Contains("Text_coins_box_num: 25", done);
            // A new launch on the same folder still shows 25, so the reward is stored.
            Assert.Contains("Text_coins_box_num: 25", run.Play("quit"));
        }
    }
}
