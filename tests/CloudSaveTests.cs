/*
 * Tests the cloud save through GPGS: the first start logs in and uploads, and another device takes
 * the cloud copy. OnNewApp plays such a device by loading the game's assemblies into a new
 * collectible AssemblyLoadContext, so its statics start fresh, with PERSISTENT_DATA_PATH pointing
 * at a folder of its own.
 */
using System;
using System.IO;
using System.Reflection;
using System.Runtime.Loader;
using Xunit;

public class CloudSaveTests
{
    public static string OnNewApp(string folder, Func<Assembly, object> read)
    {
        string old = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
        AssemblyLoadContext context = new AssemblyLoadContext(folder, true);
        try
        {
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", folder);
            Assembly game = null;
            // The assemblies load in this order, and game ends up as Assembly-CSharp, the last
            // one.
            foreach (string name in new[] { "Stubs", "System.Runtime.Serialization.Formatters", "Assembly-CSharp" })
            {
                game = context.LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name + ".dll"));
            }
            // Contextual reflection makes loads by name during Init resolve inside the new
            // context.
            using (context.EnterContextualReflection())
            {
                game.GetType("App").GetMethod("Init").Invoke(null, null);
                return read(game).ToString();
            }
        }
        finally
        {
            // The variable is restored and the context unloaded even when Init or read throws.
            Environment.SetEnvironmentVariable("PERSISTENT_DATA_PATH", old);
            context.Unload();
        }
    }

    private static object Sync(Assembly game)
    {
        object result = game.GetType("App").GetMethod("SyncPlayerDataWithCloud").Invoke(null, null);
        object data = game.GetType("App").GetProperty("CachedPlayerData").GetValue(null);
        // Gives the sync result and the synced XP, as in "SaveFromCloud 777".
        return result + " " + data.GetType().GetProperty("XpPoints").GetValue(data);
    }

    [Fact]
    public void FirstStartLogsInAndUploadsTheSave()
    {
        Setup.Engine();
        Assert.True(GPGS.IsLogined);
        Assert.NotNull(GPGS.Game);
        Assert.True(File.Exists(Path.Combine(Setup.DataPath, "cloud", "GPGSgame")));
        Assert.Equal(CloudSyncResult.NoCloudSave, App.SyncPlayerDataWithCloud());
        App.SavePlayerData(App.CachedPlayerData);
        // Saving sets the cloud save's played time to PlayedTime in seconds.
        Assert.Equal(App.CachedPlayerData.PlayedTime, GPGS.Game.TotalTimePlayed.TotalSeconds);
    }

    [Fact]
    public void AnotherDeviceTakesTheLongerPlayedCloudSaveOnce()
    {
        Setup.Engine();
        App.CachedPlayerData.XpPoints = 777;
        App.SavePlayerData(App.CachedPlayerData);
        string device = Path.Combine(Setup.DataPath, "second");
        // The new device takes the 777 XP from the cloud once; running it again, and another fresh
        // folder, both ignore the cloud save while already holding 777.
        Assert.Equal("SaveFromCloud 777", OnNewApp(device, Sync));
        Assert.Equal("IgnoreCloudSave 777", OnNewApp(device, Sync));
        Assert.Equal("IgnoreCloudSave 777", OnNewApp(Path.Combine(Setup.DataPath, "device"), Sync));
    }
}
