/*
 * Vibrate scales the requested time by the Vibration preference: 2 doubles 500 ms to 1000 and 1
 * keeps 500. At 0 the last recorded value must still read 500.
 */
using UnityEngine;
using Xunit;

public class VibrationTests
{
    [Fact]
    public void VibratesTheRequestedMillisecondsTimesThePreference()
    {
        Setup.Engine();
        PlayerPrefs.SetInt("Vibration", 2);
        App.Vibrate(500);
        Assert.Equal(1000, Vibration.LastMilliseconds);
        PlayerPrefs.SetInt("Vibration", 1);
        App.Vibrate(500);
        Assert.Equal(500, Vibration.LastMilliseconds);
        PlayerPrefs.SetInt("Vibration", 0);
        App.Vibrate(500);
        Assert.Equal(500, Vibration.LastMilliseconds);
    }
}
