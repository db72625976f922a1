using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests : Fresh
{
    [Fact]
    public void SplashShowsLoadingAndLoadsTheMenuWithoutAdsOnTheFirstRun()
    {
        var splash = Scenes.Splash();
        Engine.Frame(Engine.FrameTime);

        Assert.True(splash.loading.activeSelf);
        Assert.False(Advertisements.Instance.Initialized);
        Engine.Frame(Engine.FrameTime);
        Assert.Equal("2 - MainMenu", SceneManager.GetActiveScene().name);
    }
}
