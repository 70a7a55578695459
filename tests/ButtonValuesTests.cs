/*
 * Checks ButtonValues, which steps through localized value keys, shows the current one in a Text
 * with a color per index, and raises ValueChanged on each change. Build sets its private fields by
 * reflection inside Host.Build and records every index the event reports.
 */
using System.Collections.Generic;
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ButtonValuesTests
{
    private static ButtonValues Build(int defaultIndex, List<int> changes, out Text text)
    {
        Setup.Engine();
        Sl.ChangeLanguage("en");
        ButtonValues values = null;
        Text label = null;
        Host.Build(() =>
        {
            label = new GameObject("Text").AddComponent<Text>();
            values = new GameObject("Values").AddComponent<ButtonValues>();
            Host.SetField(values, "_text", label);
            Host.SetField(values, "_values", new[] { "Music", "Sounds", "RECORD" });
            Host.SetField(values, "_valueColors", new[] { Color.black, Color.cyan });
            Host.SetField(values, "_defaultValueIndex", defaultIndex);
            values.ValueChanged += changes.Add;
        });
        text = label;
        return values;
    }

    [Fact]
    public void ClickingCyclesThroughLocalizedValues()
    {
        List<int> changes = new List<int>();
        ButtonValues values = Build(1, changes, out Text text);
        // Index 1 shows "Sounds:" in cyan, while the text for RECORD ends in "!"; stepping past
        // the last key wraps to 0. The starting index raises no event, so only 2 and 0 are
        // recorded.
        Assert.Equal("Sounds:", text.text);
        Assert.Equal(Color.cyan, text.color);
        values.NextValue();
        Assert.Equal("RECORD", values.Value);
        Assert.Equal("RECORD!", text.text);
        values.NextValue();
        Assert.Equal(0, values.Index);
        Assert.Equal("Music:", text.text);
        Assert.Equal(Color.black, text.color);
        Assert.Equal(new[] { 2, 0 }, changes);
    }

    [Fact]
    public void IndicesAreClampedAndADisabledButtonStays()
    {
        List<int> changes = new List<int>();
        // A default of 9 clamps to the last index, 2. Index 2 has no color among the two given, so
        // the text keeps the color it had: white at first, black after index 0.
        ButtonValues values = Build(9, changes, out Text text);
        Assert.Equal(2, values.Index);
        Assert.Equal(Color.white, text.color);
        values.SetValue(-4);
        Assert.Equal(0, values.Index);
        values.SetValue(7);
        Assert.Equal(2, values.Index);
        Assert.Equal(Color.black, text.color);
        // A button that is not interactable ignores NextValue and raises no event.
        values.GetComponent<Button>().interactable = false;
        values.NextValue();
        Assert.Equal(2, values.Index);
        Assert.Equal(new[] { 0, 2 }, changes);
    }
}
