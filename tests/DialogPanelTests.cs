/*
 * Plays the cinematic dialogs of level 0's first wave and then a single hint, checking what
 * DialogPanel shows and when it lets the hero's keys work again. Cinematic dialogs advance on a
 * click or on the Fire axis, and the panel's only button ends the whole list.
 */
using System.Collections.Generic;
using System.Linq;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogPanelTests
{
    [Fact]
    public void CinematicDialogsHoldTheKeysUntilAClickHintsPassAndSkipEndsTheList()
    {
        Arena.Load(0);
        Host.Run(1);
        Game game = Game.Instance;
        DialogPanel panel = game.DialogPanel;
        List<Dialog> dialogs = App.GetCurrentGameLevel().Waves[0].Dialogs;
        Assert.True(panel.IsDialog);
        Assert.Same(dialogs[0], panel.Current);
        // The text shown is the localized value of the dialog's key, and only the speaker's
        // portrait image is present.
        Assert.Equal(Sl.GetValue(dialogs[0].Text), panel.GetComponentsInChildren<Text>().Single().text);
        Assert.Equal(new[] { "Lily" }, panel.GetComponentsInChildren<Image>().Select(i => i.name));
        Assert.False(game.Hero.IsKeysEnabled);
        Host.Click();
        Host.Step();
        Assert.Same(dialogs[1], panel.Current);
        // Holding Fire advances the dialogs as well, and the third one swaps the portrait to Hero.
        Host.SetAxis("Fire", 1);
        Host.Run(1);
        Assert.Same(dialogs[2], panel.Current);
        Assert.Equal(new[] { "Hero" }, panel.GetComponentsInChildren<Image>().Select(i => i.name));
        panel.GetComponentsInChildren<Button>().Single().OnSubmit(null);
        Host.Step();
        Assert.False(panel.IsDialog);
        Assert.Null(panel.Current);
        Assert.True(game.Hero.IsKeysEnabled);
        // A Dialog built with false is not cinematic: IsDialog stays false, no button shows, and
        // it clears itself between 2.9 and 3.1 seconds, removing its text.
        var hint = new Dialog("Lily", "dialog 0 0 9", false);
        panel.Show(new List<Dialog> { hint });
        Host.Run(2.9f);
        Assert.Same(hint, panel.Current);
        Assert.False(panel.IsDialog);
        Assert.Empty(panel.GetComponentsInChildren<Button>());
        Host.Run(0.2f);
        Assert.Null(panel.Current);
        Assert.Empty(panel.GetComponentsInChildren<Text>());
    }
}
