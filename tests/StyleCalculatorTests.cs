/*
 * Exercises the style meter in level 0. One point and one combo show rank "D" plus a localized
 * suffix and no combo text. 101 points and a combo one past the stored MaxCombo show rank "S", the
 * combo label and a raised record. A hit on the hero clears the combo and drops points to 91, and
 * 17 s later the rank text is empty.
 */
using System.Linq;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StyleCalculatorTests
{
    [Fact]
    public void StyleShowsRankLettersAndCombosAndAHeroHitClearsTheCombo()
    {
        Arena.Load(0);
        StyleCalculator style = Game.Instance.StyleCalculator;
        Text[] texts = style.GetComponentsInChildren<Text>();
        style.AddPoints(1);
        style.AddCombo();
        Host.Step();
        Assert.Equal("D" + Sl.GetValue("irty"), texts[0].text);
        Assert.Equal("", texts[1].text);
        var data = new PlayerData();
        App.UpdateAchievementData(data);
        // Aiming one past the stored best makes the MaxCombo update visible. The loop starts at 1
        // because one AddCombo has already run.
        int combo = data.MaxCombo + 1;
        style.AddPoints(100);
        for (int i = 1; i < combo; i++)
        {
            style.AddCombo();
        }
        Host.Step();
        Assert.Equal("S" + Sl.GetValue("adistically"), texts[0].text);
        Assert.Equal(combo + " " + Sl.GetValue("COMBO"), texts[1].text);
        Assert.Equal(101, style.Points);
        App.UpdateAchievementData(data);
        Assert.Equal(combo, data.MaxCombo);
        Game.Instance.Hero.Damage(1, Vector2.zero, false, true);
        Assert.Equal(0, style.Combo);
        Assert.Equal(91, style.Points);
        Host.Run(17);
        Assert.Equal("", texts[0].text);
    }
}
