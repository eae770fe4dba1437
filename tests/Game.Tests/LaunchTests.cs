/*
 * Checks that a fresh data folder starts on the tutorial level, where CAT and then ACT fill the
 * grid, and that a second launch on the same folder opens Panel_Home.
 */
using Xunit;

public class LaunchTests
{
    [Fact]
    public void FirstLaunchPlaysTheTutorialAndTheNextOpensHome()
    {
        using (GameRun run = new GameRun())
        {
            string first = run.Play("wait 2", "screen", "swipe CAT", "swipe ACT", "wait 1", "screen", "quit");
            Assert.Contains("== Panel_Main", first);
            Assert.Contains("grid:\n  _    \n  _ _ _\n  _    \nwheel: C A T", first);
            Assert.Contains("grid:\n  A    \n  C A T\n  T    ", first);
            string second = run.Play("screen", "quit");
            Assert.Contains("== Panel_Home", second);
            Assert.DoesNotContain("Panel_Main", second);
        }
    }
}
