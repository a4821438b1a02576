/*
 * Checks the menu scene: moving to Game and Stats and back, signing in once per process, the
 * achievement and leaderboard lists filled by the Social stub, and stats that survive exit and
 * restart.
 */
using System.Text.RegularExpressions;
using Xunit;

public class MenuTests
{
    [Fact]
    public void StartSignsInOncePerRunAndTheMenuComesBackFromGameAndStats()
    {
        using Game game = new Game();
        Assert.Equal("Menu", game.Scene());
        game.Tap("play");
        game.Tap("menu");
        Assert.Equal("Menu", game.Scene());
        game.Tap("stats");
        game.Tap("menu");
        Assert.Equal("Menu", game.Scene());

        string log = game.End();
        Assert.Contains("Play Games activated", log);
        // Authenticate logs "signed in" on each call, so a single match across three loads of Menu
        // means sign-in ran once.
        Assert.Single(Regex.Matches(log, "signed in"));
    }

    [Fact]
    public void AchievementsAndLeaderboardsListWhatWasReported()
    {
        using Game game = new Game();
        game.Tap("play");
        game.Answer(right: true);
        game.Tap("menu");
        Assert.Contains(GPGSIds.achievement_prvn_sprvn_odpov + " 100%", game.Tap("achievements"));
        game.Tap("leaderboards");
        Assert.Contains(GPGSIds.leaderboard_poet_sprvnch_odpovd + " 1", game.Screen);
        Assert.Contains(TrueOrFalseResources.leaderboard_sprvn_odpovdi_bhem_jedn_hry + " 1", game.Screen);
    }

    [Fact]
    public void ExitQuitsAndARestartShowsTheStatsKept()
    {
        using Game game = new Game();
        game.Tap("play");
        game.Answer(right: true);
        game.Answer(right: false);
        game.Tap("menu");
        // Exit ends the process before any frame prints, so Read reaches end of stream with
        // nothing read.
        Assert.Equal("", game.Tap("exit"));

        using Game restarted = new Game(game.Folder);
        restarted.Tap("stats");
        Assert.Equal("1", restarted.Value("Celkem správně"));
        Assert.Equal("1", restarted.Value("Celkem špatně"));
    }
}
