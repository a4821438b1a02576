/*
 * Drives the game scene through the Game helper, which runs the player as a separate process and
 * reads each printed screen. Each test starts a new process in a new folder, so PlayerPrefs and
 * script statics start empty. Each test checks one rule on screen: scoring and streaks, the fact
 * pool, the correction step, the ad, or the rate dialog. Answers come from looking the shown fact
 * up in the questions file, so a test can answer right or wrong on purpose.
 */
using System.Collections.Generic;
using Xunit;

public class GameTests
{
    private const string RateDialog = "Líbí se vám tato hra?";
    private const string Ad = "[interstitial ad";

    [Fact]
    public void AnswerCountsRightOrWrongAndTheNextQuestionComes()
    {
        using Game game = new Game();
        game.Tap("play");
        Assert.Equal("0", game.Value("score"));
        // The streak target starts at 5, so a new game shows 0/5.
        Assert.Equal("0/5", game.Value("best streak"));

        string button = game.Answer(right: true);
        Assert.Equal("Správně", game.Value(button + " answer"));
        Assert.Equal("1", game.Value("score"));
        Assert.Equal("100%", game.Value("percentage"));
        Assert.Equal("1/5", game.Value("streak"));

        button = game.Answer(right: false);
        Assert.Equal("Špatně", game.Value(button + " answer"));
        Assert.Equal("1", game.Value("score"));
        // One right out of two answers gives 50%, after 100% for one out of one.
        Assert.Equal("50%", game.Value("percentage"));
        Assert.Equal("0/5", game.Value("streak"));
        Assert.Equal("1/5", game.Value("best streak"));
        string log = game.End();
        // The log is standard error, where the AudioSource stub writes "sound: " and its object's
        // name.
        Assert.Contains("sound: tleskot", log);
        Assert.Contains("sound: beep", log);
    }

    [Fact]
    public void NoFactRepeatsUntilAllAreUsedThenThePoolRefills()
    {
        using Game game = new Game();
        game.Tap("play");
        HashSet<string>[] rounds = { new HashSet<string>(), new HashSet<string>() };
        // i / 12 puts answers 0 to 11 in the first set and 12 to 23 in the second, and each set
        // must hold 12 different facts. The button depends only on i, so both right and wrong
        // answers occur.
        for (int i = 0; i < 24; i++)
        {
            Question fact = game.Fact();
            rounds[i / 12].Add(fact.fact);
            string button = i < 12 ? "true" : "false";
            game.Tap(button);
            Assert.Equal(fact.isTrue == (button == "true") ? "Správně" : "Špatně", game.Value(button + " answer"));
        }
        Assert.Equal(12, rounds[0].Count);
        Assert.Equal(12, rounds[1].Count);
    }

    [Fact]
    public void CorrectionOnShowsTheCorrectionOfAFalseFactAndNextGoesOn()
    {
        using Game game = new Game();
        game.Tap("correction");
        Assert.Equal("on", game.Value("correction"));
        game.Tap("play");
        Assert.Equal("Game", game.Scene());
        while (game.Fact().isTrue)
        {
            game.Answer(right: true);
        }
        Question fact = game.Fact();
        game.Answer(right: false);
        Assert.Equal(fact.correction, game.Value("fact"));
        // With correction on, a wrong answer to a false fact shows the correction and the next
        // button.
        Assert.EndsWith("next menu", game.Value("taps"));

        game.Tap("next");
        Assert.NotEqual(fact.correction, game.Value("fact"));
        // After next, the next button is hidden again.
        Assert.Equal("true false menu", game.Value("taps"));
    }

    [Fact]
    public void WithoutCorrectionOrForATrueFactTheNextQuestionComes()
    {
        using Game game = new Game();
        game.Tap("play");
        for (int i = 0; i < 12; i++)
        {
            game.Answer(right: false);
            Assert.Equal("true false menu", game.Value("taps"));
        }
        game.Tap("menu");
        game.Tap("correction");
        game.Tap("play");
        // This skips false facts until a true one shows, and a wrong answer to that true fact must
        // bring no next button.
        while (!game.Fact().isTrue)
        {
            game.Answer(right: true);
            game.Tap("next");
        }
        game.Answer(right: false);
        Assert.Equal("true false menu", game.Value("taps"));
    }

    [Fact]
    public void StreakTargetRisesOnlyWhenTheStreakReachesIt()
    {
        using Game game = new Game();
        game.Tap("play");
        for (int i = 0; i < 4; i++)
        {
            game.Answer(right: true);
        }
        Assert.Equal("4/5", game.Value("streak"));
        game.Answer(right: true);
        // The fifth right answer reaches the target, which rises from 5 to 10.
        Assert.Equal("5/10", game.Value("streak"));
        game.Answer(right: false);
        Assert.Equal("0/10", game.Value("streak"));
        Assert.Equal("5/10", game.Value("best streak"));
    }

    [Fact]
    public void AdIsShownOnTheAnswerAfterTenWithoutOne()
    {
        using Game game = new Game();
        game.Tap("play");
        for (int i = 0; i < 10; i++)
        {
            game.Answer(right: true);
            Assert.DoesNotContain(Ad, game.Screen);
        }
        game.Answer(right: true);
        // The ad stub prints to standard output, so the ad line lands in Screen on the eleventh
        // answer.
        Assert.Contains(Ad, game.Screen);
    }

    [Fact]
    public void RateDialogLaterAsksAgainTwentyAnswersOnAndRateIsKept()
    {
        using Game game = new Game();
        game.Tap("play");
        // The dialog must not appear in the first 24 answers and must appear on the 25th.
        Answer(game, 24);
        game.Answer(right: true);
        Assert.Contains(RateDialog, game.Screen);
        // While the dialog is open, every name other than its three is refused.
        Assert.Contains("can't be tapped", game.Tap("menu"));
        game.Tap("later");
        Answer(game, 19);
        game.Answer(right: true);
        Assert.Contains(RateDialog, game.Screen);
        // Rate makes the dialog stub print the store page it opens.
        Assert.Contains("opening https://play.google.com/store/apps/details?id=com.QuaveTix.quizgame", game.Tap("rate"));
        game.Tap("menu");
        game.Tap("exit");

        using Game restarted = new Game(game.Folder);
        restarted.Tap("play");
        // The restart shares only the folder, where the PlayerPrefs file lives, so 25 answers
        // without the dialog show the choice was kept.
        Answer(restarted, 25);
    }

    /// <summary>
    /// Answers right, each time without the rate dialog.
    /// </summary>
    private static void Answer(Game game, int answers)
    {
        for (int i = 0; i < answers; i++)
        {
            game.Answer(right: true);
            Assert.DoesNotContain(RateDialog, game.Screen);
        }
    }
}
