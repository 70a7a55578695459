/*
 * Shared bootstrap. The static constructor points the device and cloud save paths at a unique temp
 * folder, which is removed when the process exits. Engine resets the host, reinitializes App and
 * seeds Random so every test starts alike.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Setup
{
    public static readonly string DataPath = Path.Combine(Path.GetTempPath(), "beatemup-tests-" + Guid.NewGuid().ToString("N"));

    static Setup()
    {
        Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", Path.Combine(DataPath, "device"));
        Environment.SetEnvironmentVariable("PLAY_GAMES_CLOUD_PATH", Path.Combine(DataPath, "cloud"));
        AppDomain.CurrentDomain.ProcessExit += (sender, e) =>
        {
            if (Directory.Exists(DataPath))
            {
                Directory.Delete(DataPath, true);
            }
        };
    }

    public static void Engine()
    {
        Host.Reset();
        App.Init();
        // Seeding after App.Init means any random draws made during Init do not shift the sequence
        // a test sees.
        UnityEngine.Random.seed = 0;
    }
}
