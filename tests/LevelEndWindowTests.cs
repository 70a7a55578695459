/*
 * Checks the buttons of the windows shown when a level ends. Show loads a level, takes the first
 * window of the requested type under the dialog panel's parent, including inactive ones, and shows
 * it. Click submits a named button and reports the scene name and the current level index. Dispose
 * resets the shared player data.
 */
using System.Linq;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelEndWindowTests : System.IDisposable
{
    public void Dispose()
    {
        App.CachedPlayerData.WeaponsCount = 1;
        App.CachedPlayerData.IsEnergyActive = false;
    }

    private static T Show<T>(int level) where T : BaseLevelEndWindow
    {
        Arena.Load(level);
        T window = Game.Instance.DialogPanel.transform.parent.GetComponentsInChildren<T>(true)[0];
        window.Show();
        return window;
    }

    private static string Click(BaseLevelEndWindow window, string button)
    {
        window.GetComponentsInChildren<Button>(true).First(b => b.name == button).OnSubmit(null);
        return Host.SceneName + " " + App.CurrentGameLevel;
    }

    [Fact]
    public void CompletedWindowButtonsLoadTheNextLevelTheFinalCartoonsTheLevelOrTheMenu()
    {
        CompletedWindow window = Show<CompletedWindow>(5);
        // Next Level restores time scale from 0 to 1 and loads level 6, and the attempt counter
        // only moves from 0 to 1 on the following step.
        Time.timeScale = 0;
        Assert.Equal("Game 6", Click(window, "Next Level"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, App.LevelAtempts);
        Host.Step();
        Assert.Equal(1, App.LevelAtempts);
        // After level 89, both Next Level and Exit lead to Final Cartoons. On other levels,
        // Restart reloads the same level and Exit returns to Menu.
        Assert.Equal("Final Cartoons 89", Click(Show<CompletedWindow>(89), "Next Level"));
        Assert.Equal("Final Cartoons 89", Click(Show<CompletedWindow>(89), "Exit"));
        Assert.Equal("Game 5", Click(Show<CompletedWindow>(5), "Restart"));
        Assert.Equal("Menu 5", Click(Show<CompletedWindow>(5), "Exit"));
    }

    [Fact]
    public void DefeatedWindowAfterAReviveHidesTheVideoAndShowsTheDefeatTip()
    {
        DefeatedWindow window = Show<DefeatedWindow>(5);
        GameObject video = window.GetComponentsInChildren<Button>(true).First(b => b.name == "Video").gameObject;
        Text[] texts = window.GetComponentsInChildren<Text>(true);
        Assert.True(video.activeSelf);
        Assert.True(texts.First(t => t.name == "Tip").gameObject.activeSelf);
        // Blanking Text shows that Show writes it. After a revive, the Video button and Tip are
        // hidden and Text reads the localized Defeat Tip.
        texts.First(t => t.name == "Text").text = "";
        window.Hide();
        Host.Run(1);
        Game.Instance.Revive();
        window.Show();
        Assert.False(video.activeSelf);
        Assert.False(texts.First(t => t.name == "Tip").gameObject.activeSelf);
        Assert.Equal(Sl.GetValue("Defeat Tip"), texts.First(t => t.name == "Text").text);
        Assert.Equal("Game 5", Click(window, "Restart"));
    }
}
