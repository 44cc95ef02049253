using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void StartGameLoadsLevelOneWithTwentyFivePoints()
    {
        new Game("click start LvStart jiazailv1");
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(25, UIScreen.zuigaofen);
    }
}
