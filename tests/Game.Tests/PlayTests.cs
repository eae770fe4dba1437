/*
 * Checks play inside a level: right, wrong and repeated words, hints, shuffling, bonus words,
 * streak sounds, the tutorial's order and the back button. Most tests finish the tutorial and open
 * level 2 through ToLevel2, while two replay every level to reach later ones. After cuts the
 * output down to what one command printed, and Count counts whole lines, so sound and report lines
 * can be counted per command.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class PlayTests
{
    // Finishes the tutorial and opens level 2 (NOW; OWN is the coin word) with 10 coins.
    static readonly string[] ToLevel2 = { "wait 2", "swipe CAT", "swipe ACT", "wait 3", "tap Button_Next", "wait 3" };

    // What the start printed for one command, up to the next command's echo.
    static string After(string output, string command)
    {
        // Finds the first echo only; where a command repeats, the tests cut the output themselves
        // with LastIndexOf or Substring.
        int i = output.IndexOf("> " + command + "\n");
        Assert.True(i >= 0, command + " not run");
        // Skips "> ", the command and its newline, which is 3 characters more than the command.
        i += command.Length + 3;
        // The next echo begins with "\n> ". Taking j - i + 1 characters keeps that newline inside
        // the section, and with no later echo the section runs to the end.
        int j = output.IndexOf("\n> ", i);
        return j < 0 ? output.Substring(i) : output.Substring(i, j - i + 1);
    }

    static int Count(string text, string line)
    {
        // Only lines equal to the whole given text count, so a longer line that contains it does
        // not.
        return text.Split('\n').Count(l => l == line);
    }

    static string[] Level2(params string[] commands)
    {
        return ToLevel2.Concat(commands).ToArray();
    }

    [Fact]
    public void ARightWordRevealsItsLettersAndPaysEachCoinCellOnce()
    {
        using (GameRun run = new GameRun())
        {
            string output = run.Play(Level2("swipe OWN", "wait 1", "screen", "quit"));
            string swipe = After(output, "swipe OWN");
            Assert.Contains("[sound] word_right", swipe);
            // One word plays four coin sounds while the box rises by only 3, from 10 to 13.
            Assert.Equal(3 + 1, Count(swipe, "[sound] coin"));
            string screen = After(output, "screen");
            Assert.Contains("Text_coins_box_num: 13", screen);
            // Only the three cells of OWN are filled.
            Assert.Contains("grid:\n  _ O _  \n    W _ _\n    N    \n", screen);
        }
    }

    [Fact]
    public void AWrongWordRevealsNothingAndPlaysTheWrongSound()
    {
        using (GameRun run = new GameRun())
        {
            string output = run.Play(Level2("swipe WNO", "wait 1", "screen", "quit"));
            string swipe = After(output, "swipe WNO");
            // Three letters picked, then the wrong-answer sound (the same sheet id).
            Assert.Equal(4, Count(swipe, "[sound] select_letter"));
            Assert.DoesNotContain("word_right", swipe);
            string screen = After(output, "screen");
            Assert.Contains("Text_coins_box_num: 10", screen);
            // The grid and the coin count are both unchanged.
            Assert.Contains("grid:\n  _ _ _  \n    _ _ _\n    _    \n", screen);
        }
    }

    [Fact]
    public void AWordFoundAgainPaysNothing()
    {
        using (GameRun run = new GameRun())
        {
            string output = run.Play(Level2("swipe OWN", "wait 1", "swipe OWN", "wait 1", "screen", "quit"));
            // From the echo of the second swipe to the end of the output.
            string again = output.Substring(output.LastIndexOf("> swipe OWN"));
            Assert.Contains("[sound] word_repeat", again);
            Assert.DoesNotContain("[sound] coin", again);
            // Still 13, the value after the first find.
            Assert.Contains("Text_coins_box_num: 13", After(output, "screen"));
        }
    }

    [Fact]
    public void AHintTakesTheTipCoinsAndRevealsOneLetter()
    {
        using (GameRun run = new GameRun())
        {
            // The hint takes all 10 coins the box holds at this point.
            string output = run.Play(Level2("tap Button_Tip", "wait 1", "screen", "quit"));
            string screen = After(output, "screen");
            Assert.Contains("Text_coins_box_num: 0", screen);
            // One letter is revealed, the N in the top row.
            Assert.Contains("grid:\n  N _ _  \n    _ _ _\n    _    \n", screen);
            Assert.DoesNotContain("Panel_PayTip", screen);
        }
    }

    [Fact]
    public void AHintWithTooFewCoinsOpensThePayPanelAndTakesNothing()
    {
        using (GameRun run = new GameRun())
        {
            // A first launch has no coins.
            string output = run.Play("wait 2", "tap Button_Tip", "wait 1", "screen", "quit");
            // The tutorial grid stays empty and no hint sound plays.
            string screen = After(output, "screen");
            Assert.Contains("== Panel_PayTip", screen);
            Assert.DoesNotContain("[sound] hint", output);
            Assert.Contains("Text_coins_box_num: 0", screen);
            Assert.Contains("grid:\n  _    \n  _ _ _\n  _    \n", screen);
        }
    }

    [Fact]
    public void AShuffleMovesTheLettersAndTheNextSwipeFollowsThem()
    {
        using (GameRun run = new GameRun())
        {
            // Shuffles the tutorial wheel, then swipes CAT by its letters; the word is still
            // accepted after the letters have moved.
            string output = run.Play("wait 2", "tap Button_Switch", "wait 1", "screen", "swipe CAT", "quit");
            Assert.DoesNotContain("wheel: C A T", After(output, "screen"));
            Assert.Contains("[sound] word_right", After(output, "swipe CAT"));
        }
    }

    // Each level's grid words in order, levels 1 to 12.
    static readonly string[][] Words =
    {
        new[] { "CAT", "ACT" }, new[] { "NOW", "OWN", "WON" }, new[] { "TEA", "EAT", "ATE" },
        new[] { "STOP", "TOP", "POT", "SPOT" }, new[] { "RATE", "TEAR", "EAR", "RAT" }, new[] { "LIME", "MILE", "LIE" },
        new[] { "BEAR", "BARE", "EAR", "ARE" }, new[] { "MEAT", "MATE", "TEAM", "TEA" }, new[] { "PLANE", "PANEL", "LANE", "NAP" },
        new[] { "STONE", "NOTES", "TONE", "ONES" }, new[] { "HEART", "EARTH", "RATE", "HATE" }, new[] { "GRAPE", "GEAR", "PAGE", "RAGE" },
    };

    [Fact]
    public void ABonusWordFromLevel13IsCountedPaidListedAndKeptAcrossARelaunch()
    {
        using (GameRun run = new GameRun())
        {
            // Solves the grid words of all twelve levels in order, then on level 13, Night 3,
            // swipes the bonus word MILES and opens and closes the bonus list.
            List<string> play = new List<string> { "wait 2" };
            foreach (string[] level in Words)
            {
                play.AddRange(level.Select(w => "swipe " + w));
                // The rating prompt after level 3 is turned down; elsewhere that tap finds nothing.
                play.AddRange(new[] { "wait 3", "tap Button_no", "wait 1", "tap Button_Next", "wait 3" });
            }
            play.AddRange(new[] { "screen", "swipe MILES", "wait 1.5", "screen", "tap Button_bonus_words", "wait 0.5", "screen",
                "tap Button_bonus_words", "wait 0.5", "screen", "quit" });
            string output = run.Play(play.ToArray());
            // Skip(1) drops the part before the first screen, so screens[0] to screens[3] are the
            // four screens.
            string[] screens = output.Split("> screen\n").Skip(1).ToArray();
            Assert.Contains("Text_title: Night 3", screens[0]);
            Assert.Contains("[Button_bonus_words]\n  Text: 0", screens[0]);
            // Reads the box off the first screen, so the check does not depend on what the twelve
            // levels paid.
            string coins = screens[0].Split('\n').First(l => l.StartsWith("  Text_coins_box_num: "));
            int before = int.Parse(coins.Substring(coins.IndexOf(':') + 2));
            Assert.Contains("[Button_bonus_words]\n  Text: 1", screens[1]);
            // One bonus word pays 1 coin and raises the counter from 0 to 1.
            Assert.Contains("Text_coins_box_num: " + (before + 1), screens[1]);
            Assert.Contains("Text_title: Bonus Words", screens[2]);
            // The second tap on the button closes the list.
            Assert.DoesNotContain("Bonus Words", screens[3]);

            // A new launch on the same folder reopens Night 3 through the fourth level-set item
            // and its third level.
            string again = run.Play("tap Button_Play", "wait 1", "tap Button_Item_Play 4", "wait 1", "tap Button_selected 3", "wait 3",
                "screen", "swipe MILES", "wait 1.5", "quit");
            Assert.Contains("Text_title: Night 3", After(again, "screen"));
            Assert.Contains("[Button_bonus_words]\n  Text: 1", After(again, "screen"));
            // The counter is stored, and MILES is now a repeat that pays nothing.
            Assert.Contains("[sound] word_repeat", again);
            Assert.DoesNotContain("[sound] coin", again);
        }
    }

    [Fact]
    public void ThreeFourAndFiveRightAnswersInARowShowNiceGreatAndAmazing()
    {
        using (GameRun run = new GameRun())
        {
            List<string> play = new List<string> { "wait 2" };
            // Solves levels 1 to 13, then on level 14 swipes five right words in a row.
            foreach (string[] level in Words.Append(new[] { "SMILE", "SLIME", "MILE", "LIME" }))
            {
                play.AddRange(level.Select(w => "swipe " + w));
                play.AddRange(new[] { "wait 3", "tap Button_no", "wait 1", "tap Button_Next", "wait 3" });
            }
            play.AddRange(new[] { "swipe CASTLE", "swipe SALE", "swipe CAT", "swipe TALE", "swipe EAST", "quit" });
            string output = run.Play(play.ToArray());
            // CAT was also swiped in level 1, so the output is cut at the first level-14 swipe
            // before After looks up any command.
            output = output.Substring(output.IndexOf("> swipe CASTLE"));
            // The count starts at CASTLE: SALE is the second right answer, CAT the third (nice),
            // TALE the fourth (great) and EAST the fifth (amazing).
            Assert.DoesNotContain("[sound] nice", After(output, "swipe SALE"));
            Assert.Contains("[sound] nice", After(output, "swipe CAT"));
            Assert.Contains("[sound] great", After(output, "swipe TALE"));
            Assert.Contains("[sound] amazing", After(output, "swipe EAST"));
        }
    }

    [Fact]
    public void TheTutorialTakesCatFirstThenActAndEnds()
    {
        using (GameRun run = new GameRun())
        {
            // ACT is refused while CAT is expected; CAT and then ACT complete the grid, and the
            // guide text goes away.
            string output = run.Play("wait 2", "swipe ACT", "screen", "swipe CAT", "screen", "swipe ACT", "screen", "quit");
            string[] screens = output.Split("> screen\n").Skip(1).ToArray();
            Assert.Contains("GuideText: Swipe C, A, T to spell CAT", screens[0]);
            Assert.Contains("grid:\n  _    \n  _ _ _\n  _    \n", screens[0]);
            Assert.DoesNotContain("word_right", After(output, "swipe ACT"));
            Assert.Contains("GuideText: Now swipe A, C, T to spell ACT", screens[1]);
            Assert.Contains("grid:\n  _    \n  C A T\n  _    \n", screens[1]);
            Assert.DoesNotContain("GuideText", screens[2]);
            Assert.Contains("grid:\n  A    \n  C A T\n  T    \n", screens[2]);
        }
    }

    [Fact]
    public void BackAfterItsGuardOpensTheLevelListAndEverySecondOneShowsAnAd()
    {
        using (GameRun run = new GameRun())
        {
            // Taps Back at once on the tutorial, then waits 3 s and taps it again. It then reopens
            // level 1, waits, and taps Back a third time.
            string output = run.Play("tap Button_Back", "screen", "wait 3", "tap Button_Back", "wait 1", "screen",
                "tap Button_selected 1", "wait 3", "tap Button_Back", "wait 1", "quit");
            string[] screens = output.Split("> screen\n").Skip(1).ToArray();
            Assert.Contains("== Panel_Main", screens[0]);
            Assert.Contains("== Panel_SelectLevel", screens[1]);
            Assert.DoesNotContain("Panel_Main", screens[1]);
            // backs[n] holds what followed Back tap n + 1, up to the next Back tap.
            string[] backs = output.Split("> tap Button_Back\n").Skip(1).ToArray();
            // The first tap comes inside the guard time, so it neither leaves the level nor
            // reports a failure.
            Assert.DoesNotContain("[report] failLevel", backs[0]);
            Assert.Contains("[report] failLevel level_1", backs[1]);
            Assert.DoesNotContain("showInterstitial", backs[1]);
            Assert.Contains("[report] failLevel level_1", backs[2]);
            // The second exit that counts also shows an interstitial.
            Assert.Contains("[ad] showInterstitial main", backs[2]);
        }
    }
}
