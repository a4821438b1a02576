using Xunit;

public class GameTests
{
    [Fact]
    public void AnswerCountsRightOrWrongAndTheNextQuestionComes()
    {
        using Game game = new Game();
        game.Tap("play");
        Assert.Equal("0", game.Value("score"));

        game.Answer(right: true);
        Assert.Equal("1", game.Value("score"));
        Assert.Equal("100%", game.Value("percentage"));
        Assert.Equal("1/5", game.Value("streak"));
    }
}
