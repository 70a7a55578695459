using UnityEngine;
using Xunit;

public class VibrationTests
{
    [Fact]
    public void VibratesTenTimesThePreferenceInMilliseconds()
    {
        Setup.Engine();
        PlayerPrefs.SetInt("Vibration", 2);
        App.Vibrate(500);
        Assert.Equal(20, Vibration.LastMilliseconds);
        PlayerPrefs.SetInt("Vibration", 1);
        App.Vibrate(500);
        Assert.Equal(10, Vibration.LastMilliseconds);
        PlayerPrefs.SetInt("Vibration", 0);
        App.Vibrate(500);
        Assert.Equal(10, Vibration.LastMilliseconds);
    }
}
