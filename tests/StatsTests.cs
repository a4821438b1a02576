/*
 * Plays a few answers and reads the stats scene's labels per category. It also checks that delete
 * clears the stored counts, both on screen and after a restart.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class StatsTests
{
    /// <summary>
    /// Category keys as they appear in Question.Category and the stats field names, mapped to their
    /// shown labels.
    /// </summary>
    private static readonly Dictionary<string, string> Names = new Dictionary<string, string>
    {
        { "Sport", "Sport" }, { "Science", "Věda" }, { "History", "Historie" },
        { "General", "Obecné" }, { "Culture", "Kultura" }, { "Geography", "Zeměpis" },
    };

    [Fact]
    public void StatsShowRightAndWrongPerCategoryWithTruncatedPercent()
    {
        using Game game = new Game();
        game.Tap("play");
        List<string> right = new List<string> { game.Fact().Category };
        game.Answer(right: true);
        right.Add(game.Fact().Category);
        game.Answer(right: true);
        string wrong = game.Fact().Category;
        game.Answer(right: false);
        // Two right out of three is 66.67, shown truncated as 66%.
        Assert.Equal("66%", game.Value("percentage"));
        game.Tap("menu");
        game.Tap("stats");

        Assert.Equal("2", game.Value("Celkem správně"));
        Assert.Equal("1", game.Value("Celkem špatně"));
        Assert.Equal("66", game.Value("Celkem %"));
        foreach (KeyValuePair<string, string> category in Names)
        {
            Assert.Equal(right.Count(c => c == category.Key).ToString(), game.Value(category.Value + " správně"));
            Assert.Equal(wrong == category.Key ? "1" : "0", game.Value(category.Value + " špatně"));
        }
        // Picks a category that got neither a right nor a wrong answer; its percentage with
        // nothing answered is expected to be 50.
        Assert.Equal("50", game.Value(Names[Names.Keys.Except(right).First(c => c != wrong)] + " %"));
    }

    [Fact]
    public void DeleteClearsEveryStoredKeyAndShowsZeros()
    {
        using Game game = new Game();
        game.Tap("play");
        game.Answer(right: false);
        game.Tap("menu");
        game.Tap("stats");
        game.Tap("delete");
        Assert.Equal("0", game.Value("Celkem špatně"));
        // With no answers left, the total percentage shows 50, the same as an unanswered category.
        Assert.Equal("50", game.Value("Celkem %"));
        game.Tap("menu");
        game.Tap("exit");

        using Game restarted = new Game(game.Folder);
        restarted.Tap("stats");
        // The restart reads the cleared counts, so the delete reached the stored file.
        Assert.Equal("0", restarted.Value("Celkem špatně"));
    }
}
