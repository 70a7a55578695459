/*
 * Loads the First scene and follows its splash timing. The logo is hidden at 0.4 s, fully shown at
 * 2 s, and faded out by 4.5 s while the tip is shown. The Menu scene then loads with App
 * initialized.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTests
{
    [Fact]
    public void FirstSceneShowsTheSplashThenLoadsTheMenu()
    {
        Setup.Engine();
        Scenes.Register();
        SceneManager.LoadScene("First");
        SpriteRenderer logo = Object.FindObjectsOfType<SpriteRenderer>().First(r => r.name == "Logo");
        SpriteRenderer tip = Object.FindObjectsOfType<SpriteRenderer>().First(r => r.name == "Tip");
        Host.Run(0.4f);
        Assert.Equal(0, logo.color.a);
        Host.Run(1.6f);
        Assert.Equal(1, logo.color.a, 2);
        Host.Run(2.5f);
        Assert.Equal(0, logo.color.a, 2);
        Assert.Equal(1, tip.color.a, 2);
        Assert.Equal("First", Host.SceneName);
        Assert.True(Host.RunUntil(() => Host.SceneName == "Menu", 3));
        Assert.True(App.IsInited);
        // The runs total 0.4 + 1.6 + 2.5 = 4.5 s plus up to 3 s of waiting. The 6.4–6.6 window
        // pins the Menu load near 6.5 s of game time.
        Assert.InRange(Time.time, 6.4f, 6.6f);
    }
}
