using Xunit;

public class GameTests
{
    [Fact]
    public void AnswerCountsRightOrWrongAndTheNextQuestionComes()
    {
        using Game game = new Game();
        game.Tap("play");
        Assert.Equal("0", game.Value("score"));

        string button = game.Answer(right: true);
        Assert.Equal("Správně", game.Value(button + " answer"));
        Assert.Equal("1", game.Value("score"));
        Assert.Equal("100%", game.Value("percentage"));
        Assert.Equal("1/5", game.Value("streak"));

        button = game.Answer(right: false);
        Assert.Equal("Špatně", game.Value(button + " answer"));
        Assert.Equal("1", game.Value("score"));
        Assert.Equal("50%", game.Value("percentage"));
        Assert.Equal("0/5", game.Value("streak"));
        Assert.Equal("1/5", game.Value("best streak"));
        string log = game.End();
        Assert.Contains("sound: tleskot", log);
        Assert.Contains("sound: beep", log);
    }
}
