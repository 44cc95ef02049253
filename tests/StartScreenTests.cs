/*
 * Covers the start screen of a fresh Game: the best-score text, the help panel's six-second
 * countdown, and the reset when a game starts.
 */
using Xunit;
using static Game;

public class StartScreenTests
{
    [Fact]
    public void BestScoreIsShownEachFrame()
    {
        Game game = new Game();
        // After setting the field directly, one short step is enough to update the text.
        UIScreen.oldzuigaofen = 40;
        game.Run("wait 0.02");
        Assert.Equal("当前最高分：40分", Text("zuigaofen"));
    }

    [Fact]
    public void HelpPanelCountsDownAndClosesAfterSixSeconds()
    {
        Game game = new Game("click help LvStart xianshibanzhu");
        Assert.Equal("6秒后关闭哦", Text("helpTime"));
        game.Run("wait 5.9");
        Assert.Equal("1秒后关闭哦", Text("helpTime"));
        game.Run("wait 0.1");
        Assert.Null(Find("helpUI"));
    }

    [Fact]
    public void StartGameClearsTheRunAndLoadsLevelOneWithTwentyFivePoints()
    {
        Game game = Game.Level1();
        // A coin and a loss carry 1 coin and 30 points back to the start screen; starting again
        // resets these.
        game.Run("enter Coin1", "enter Dead", "wait 5.1");
        Assert.Equal((0, 1, 30), (Scene, UIScreen.Coin, UIScreen.fenshu_Lv));
        game.Run("click start LvStart jiazailv1");
        Assert.Equal((1, 25, 0, 0, false), (Scene, UIScreen.shengyufenshu, UIScreen.Coin, UIScreen.fenshu_Lv, Force_Anima.isStart_Force));
    }
}
