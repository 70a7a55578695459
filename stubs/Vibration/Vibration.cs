// Stand-in for the device's vibrator (the Android Vibration plugin is not available here).
public static class Vibration
{
    public static long LastMilliseconds { get; private set; }

    /// <summary>
    /// Always true in this stub; the real plugin asks the device.
    /// </summary>
    public static bool HasVibrator()
    {
        return true;
    }

    public static void Vibrate(long milliseconds)
    {
        LastMilliseconds = milliseconds;
        System.Console.WriteLine("vibration " + milliseconds + " ms");
    }
}
