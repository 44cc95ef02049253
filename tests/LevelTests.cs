/*
 * Plays whole levels through Game and checks what the scripts leave behind: the scene index, the
 * static counters on UIScreen and Force_Anima, triggers on the Bomb's Animator, spawned effect
 * clones, playing sounds and UI texts. Most tests start from Game.Level1, drive the level with
 * enter, send, click and wait commands, and read results straight after Run returns or after a
 * stated wait.
 */
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    [Fact]
    public void LaterLevelsSetTheFlameAndKeepThePoints()
    {
        Game game = Game.Level1();
        Assert.DoesNotContain("flame", Triggers("Bomb"));
        game.Run("enter loadNextlv", "wait 5.1");
        // 55 is the 25 points level 1 starts with plus 30 for reaching the goal with no coin
        // taken; the settlement test shows the same sum with a coin, 25 + 60 = 85.
        Assert.Equal((2, 55), (Scene, UIScreen.shengyufenshu));
        Assert.Contains("flame", Triggers("Bomb"));
    }

    [Fact]
    public void StoryTipsPlayTheFlameCloseAndOpenTheGameTips()
    {
        // Only the start click is run, so the story tips are still open when the first checks run.
        Game game = new Game("click start LvStart jiazailv1");
        Assert.Contains("storytips", Triggers("storytips"));
        Assert.Null(Find("gametips"));
        // Sends the story's events in the order a player meets them: the flame event, the close
        // click, then the event that opens the game tips.
        game.Run("send storyTips playflame", "click close_storytips storyTips closeStorytips", "send storyTips opengametips");
        Assert.Contains("flame", Triggers("Bomb"));
        Assert.Null(Find("storytips"));
        Assert.Null(Find("close_storytips"));
        Assert.NotNull(Find("gametips"));
    }

    [Fact]
    public void LaunchClosesTheStartHintsAndTheArrowHidesOnceTheBombPasses()
    {
        Game game = Game.Level1();
        // The hint and start button are gone as soon as the launch click runs, while the arrow
        // stays until the bomb has moved.
        game.Run("click startToggle Bomb start_Force");
        Assert.Null(Find("baozhatishi"));
        Assert.Null(Find("kaishianniu"));
        Assert.NotNull(Find("jiantou"));
        game.Run("wait 0.6");
        Assert.Null(Find("jiantou"));
    }

    [Fact]
    public void PlacementTipHidesNearItsShapeAndShowsAgainAway()
    {
        Game game = Game.Level1();
        // The tip's position is read first, because Find no longer returns the tip once a shape
        // sits near it.
        var tip = Find("basetip").transform.position;
        // A shape dropped 80 units from the tip hides it.
        string quad = game.Place("sibianxin", tip.x + 80, tip.y);
        Assert.Null(Find("basetip"));
        game.Run($"click {quad}/1 {quad} sibianxin_move");
        // Dragged to 100 units from the tip and dropped there, the shape no longer hides it.
        game.Point(tip.x + 100, tip.y);
        game.Run("click sibianxin_canvas_True/1 sibianxin_canvas_True sibianxin_endmove");
        Assert.NotNull(Find("basetip"));
    }

    [Fact]
    public void RemainingPointsAreShown()
    {
        Game game = Game.Level1();
        // Level 1 starts with 25 points, and one placement costs 5.
        Assert.Equal("剩余分数：25", Text("shengyufenshu"));
        game.Place("banyuan", 0, 0);
        Assert.Equal("剩余分数：20", Text("shengyufenshu"));
    }

    [Fact]
    public void LaunchPushesTheBombAndDisablesTheToggle()
    {
        Game game = Game.Level1();
        // After one second of the push, the bomb's x is past -4. The toggle is now disabled, so a
        // second launch click is refused and does not launch again.
        game.Run("click startToggle Bomb start_Force", "wait 1");
        Assert.True(Force_Anima.isStart_Force);
        Assert.True(Find("Bomb").transform.position.x > -4);
        Assert.False(Find("startToggle").GetComponent<Toggle>().enabled);
        Assert.StartsWith("refused", game.Answer("click startToggle Bomb start_Force"));
    }

    [Fact]
    public void JumpPadPushesUpWithItsEffectSoundAndLog()
    {
        Game game = Game.Level1();
        // No launch comes first, so any upward move comes from the pad alone; the speed pad test
        // below works the same way.
        game.Run("enter jump", "wait 1");
        Assert.True(Find("Bomb").transform.position.y > 1);
        Assert.Contains("jump", Triggers("Bomb"));
        Assert.NotNull(Find("JumpEffect(Clone)"));
        Assert.True(Sound("jump_music").isPlaying);
        Assert.Contains("跳", game.Log);
    }

    [Fact]
    public void SpeedPadPushesForwardWithItsEffectSoundAndLog()
    {
        Game game = Game.Level1();
        game.Run("enter speedup", "wait 1");
        Assert.True(Find("Bomb").transform.position.x > -5);
        Assert.NotNull(Find("SpeedupEffect(Clone)"));
        Assert.True(Sound("speedup_music").isPlaying);
        Assert.Contains("加速", game.Log);
    }

    [Fact]
    public void CoinScoresAndRemovesTheNearestCoin()
    {
        Game game = Game.Level1();
        // Coin1's position is read before the command, because that coin is gone afterwards.
        var nearest = Find("Coin1").transform.position;
        // Entering Coin3 removes Coin1 instead and spawns the coin effect at Coin1's x; the level
        // score rises by 30 and the coin count by 1.
        game.Run("enter Coin3");
        Assert.Equal((30, 1), (UIScreen.fenshu_Lv, UIScreen.Coin));
        Assert.Null(Find("Coin1"));
        Assert.NotNull(Find("Coin3"));
        Assert.Equal(nearest.x, Find("CoinEffect(Clone)").transform.position.x);
    }

    [Theory]
    [InlineData("enter Dead")]
    [InlineData("send Bomb OpenloseUI_Inyidon")]
    public void LosingExplodesCountsDownAndReturnsToTheStartScreen(string cause)
    {
        Game game = Game.Level1();
        // Both causes, entering Dead and the Bomb's OpenloseUI_Inyidon event, must end the same
        // way; the launch comes first so that the reset of isStart_Force can be seen.
        game.Run("click startToggle Bomb start_Force", cause);
        Assert.NotNull(Find("BoomEffect(Clone)"));
        Assert.True(Sound("baozha_music").isPlaying);
        Assert.True(Sound("gameover").isPlaying);
        Assert.Equal(0, Sound("BGM").volume);
        Assert.Null(Find("Bomb"));
        Assert.Null(Find("gametips"));
        Assert.False(Force_Anima.isStart_Force);
        // The countdown reads 5 at once and still reads 1 after 4.9 s with 0.1 s left; at 5.0 s
        // scene 0 loads, with the best score set to the 25 points held at death.
        Assert.Equal("5秒后返回开始界面", Text("loseTime"));
        game.Run("wait 4.9");
        Assert.Equal("1秒后返回开始界面", Text("loseTime"));
        game.Run("wait 0.1");
        Assert.Equal((0, 25), (Scene, UIScreen.oldzuigaofen));
    }

    [Fact]
    public void BestScoreIsKeptOnlyWhenBeaten()
    {
        Game game = Game.Level1();
        // The first loss records 25 as the best score; the second run spends 5 on banyuan, loses
        // with 20, and must leave 25 in place.
        game.Run("enter Dead", "wait 5.1", "click start LvStart jiazailv1");
        game.Place("banyuan", 0, 0);
        game.Run("enter Dead", "wait 5.1");
        Assert.Equal((0, 25), (Scene, UIScreen.oldzuigaofen));
    }

    [Fact]
    public void LevelCompleteScoresShowsTheSettlementAndLoadsTheNextLevel()
    {
        Game game = Game.Level1();
        // One coin, then the goal: the level score of 60 is the coin's 30 plus 30 for the goal,
        // and the remaining points rise by that 60, from 25 to 85.
        game.Run("enter Coin1", "enter loadNextlv");
        Assert.Equal(0, Sound("BGM").volume);
        Assert.True(Sound("congratulation").isPlaying);
        Assert.Equal((60, 85), (UIScreen.fenshu_Lv, UIScreen.shengyufenshu));
        Assert.Null(Find("Bomb"));
        Assert.Equal("5秒后加载下一关", Text("shijian_jiesuan"));
        Assert.Equal("60分", Text("fenshu_jiesuan"));
        // After 4.9 s the text still reads 1; the extra 0.2 takes the wait past 5 s, when level 2
        // loads with the score and coin count back at 0.
        game.Run("wait 4.9");
        Assert.Equal("1秒后加载下一关", Text("shijian_jiesuan"));
        game.Run("wait 0.2");
        Assert.Equal((2, 0, 0), (Scene, UIScreen.fenshu_Lv, UIScreen.Coin));
    }

    [Theory]
    [InlineData(0, null)]
    [InlineData(1, "onestar")]
    [InlineData(2, "twostar")]
    [InlineData(3, "threestar")]
    public void StarsFollowTheShareOfCoinsTaken(int coins, string star)
    {
        Game game = Game.Level1();
        // Takes Coin1 up to Coin{coins} before the goal, so between 0 and 3 coins.
        for (int i = 1; i <= coins; i++)
        {
            game.Run($"enter Coin{i}");
        }
        game.Run("enter loadNextlv");
        // Only the expected star object exists; with no coin taken, none of the three does.
        foreach (string each in new[] { "onestar", "twostar", "threestar" })
        {
            Assert.Equal(each == star, Find(each) != null);
        }
    }

    [Fact]
    public void LevelThreeGoalLeadsToTheStartScreenWithTheBestScoreRaised()
    {
        Game game = Game.Level1();
        // Three goals reached without coins: the remaining points go 25, 55, 85, 115, and
        // finishing level 3 loads scene 0 with 115 as the best score.
        game.Run("enter loadNextlv", "wait 5.1", "enter loadNextlv", "wait 5.1", "enter loadNextlv", "wait 5.1");
        Assert.Equal((0, 115), (Scene, UIScreen.oldzuigaofen));
    }

    [Fact]
    public void BombAnimationEventsSetTheirTriggers()
    {
        Game game = Game.Level1();
        // The list must hold exactly these two triggers in arrival order, so Level1 itself leaves
        // the Bomb with none.
        game.Run("send Bomb exitflame", "send Bomb jump_anmia");
        Assert.Equal(new[] { "flameexit", "jump" }, Triggers("Bomb"));
    }
}
