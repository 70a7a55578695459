/*
 * Entry point of the headless run. It parses flag/value pairs, makes sure two storage path
 * variables point somewhere, and registers the scenes. It then either plays a level under an input
 * script or steps the tween samples, printing a timed log. The exit code is 1 for bad arguments
 * and 0 after a finished run.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;

public static class Program
{
    private const string Usage = "usage: dotnet run --project example -- [--level N] [--difficulty 0|1|2] [--time SECONDS] [--script \"ITEM; ITEM...\" | --script FILE] [--samples SECONDS]\n"
        + "  ITEM: [ANCHOR+]FROM[-TO][/EVERY]:ACTION, times in seconds since the Game scene loaded (or since each ANCHOR: wave, go, dialog, window)\n"
        + "  ACTION: an axis held with a value (Fire, Horizontal=-1, Attack, Jump...), a key (Escape), click or #BUTTON (an on-screen button by name)";

    /// <summary>
    /// Holds Fire for the whole run, walks right for 12 seconds after each GO sign, and clicks half
    /// a second after each cinematic dialog.
    /// </summary>
    private const string DefaultScript = "0-100000:Fire; go+0-12:Horizontal=1; dialog+0.5:click";

    public static int Main(string[] args)
    {
        // Invariant culture makes float.Parse and the log's number formats use a dot regardless of
        // the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        int level = 0;
        int difficulty = 0;
        float limit = 300;
        string script = DefaultScript;
        float samples = -1;
        // Arguments come in flag/value pairs. An unknown flag or a flag without a value prints
        // usage and exits with 1, and a repeated flag keeps its last value.
        for (int i = 0; i < args.Length; i += 2)
        {
            string value = i + 1 < args.Length ? args[i + 1] : null;
            if (value == null || !new[] { "--level", "--difficulty", "--time", "--script", "--samples" }.Contains(args[i]))
            {
                Console.WriteLine(Usage);
                return 1;
            }

            level = args[i] == "--level" ? int.Parse(value) : level;
            difficulty = args[i] == "--difficulty" ? int.Parse(value) : difficulty;
            limit = args[i] == "--time" ? float.Parse(value) : limit;
            script = args[i] == "--script" ? value : script;
            samples = args[i] == "--samples" ? float.Parse(value) : samples;
        }

        string temp = null;
        // Each unset variable gets a subfolder named after it inside one temporary folder. That
        // folder is created on first need and deleted after the run.
        foreach (string variable in new[] { "PERSISTENT_DATA_PATH", "PLAY_GAMES_CLOUD_PATH" })
        {
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable(variable)))
            {
                temp = temp == null ? Directory.CreateTempSubdirectory("example").FullName : temp;
                Environment.SetEnvironmentVariable(variable, Directory.CreateDirectory(Path.Combine(temp, variable)).FullName);
            }
        }

        Scenes.Register();
        // Any --samples value of 0 or more selects the samples run; the default of -1 plays a
        // level.
        if (samples >= 0)
        {
            new Report(null).Samples(samples);
        }
        else
        {
            new Report(new Script(script)).Run(level, difficulty, limit);
        }
        if (temp != null)
        {
            Directory.Delete(temp, true);
        }

        return 0;
    }
}
