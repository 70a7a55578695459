// Stand-in for Unity's UnityEngine.Application: the data folder and the system language (the real engine is not available here).
using System;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Application
    {
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                {
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "BeatEmUp");
                }
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static SystemLanguage systemLanguage
        {
            get
            {
                string code = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                if (code == "iv")
                {
                    string lang = Environment.GetEnvironmentVariable("LANG");
                    code = lang != null && lang.Length >= 2 ? lang.Substring(0, 2).ToLowerInvariant() : "";
                }
                // Only three languages are told apart and the rest give English; Unity reports
                // many more, and Unknown.
                switch (code)
                {
                    case "ru":
                        return SystemLanguage.Russian;
                    case "uk":
                        return SystemLanguage.Ukrainian;
                    case "be":
                        return SystemLanguage.Belarusian;
                    default:
                        return SystemLanguage.English;
                }
            }
        }
    }
}
