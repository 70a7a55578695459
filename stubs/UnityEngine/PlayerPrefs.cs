// Stand-in for Unity's UnityEngine.PlayerPrefs, kept in a file under Application.persistentDataPath (the real engine is not available here).
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private const string FileName = "PlayerPrefs.txt";

        private static readonly Dictionary<string, object> _values = new Dictionary<string, object>();
        private static string _folder;

        public static bool HasKey(string key)
        {
            return Values().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            object value;
            // A key holding a string makes this cast throw, whereas Unity returns the default 0
            // when the stored type differs.
            return Values().TryGetValue(key, out value) ? (int)value : 0;
        }

        public static void SetInt(string key, int value)
        {
            Values()[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return Values().TryGetValue(key, out value) ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            Values()[key] = value;
        }

        /// <summary>
        /// Only this call writes the file; unlike Unity, nothing is saved automatically when the
        /// application quits.
        /// </summary>
        public static void Save()
        {
            Dictionary<string, object> values = Values();
            StringBuilder text = new StringBuilder();
            foreach (KeyValuePair<string, object> pair in values)
            {
                text.Append(pair.Value is int ? "i\t" : "s\t").Append(Uri.EscapeDataString(pair.Key)).Append('\t')
                    .Append(Uri.EscapeDataString(pair.Value.ToString())).Append('\n');
            }
            File.WriteAllText(Path.Combine(_folder, FileName), text.ToString());
        }

        internal static void Forget()
        {
            _folder = null;
            _values.Clear();
        }

        private static Dictionary<string, object> Values()
        {
            string folder = Application.persistentDataPath;
            if (folder == _folder)
            {
                return _values;
            }
            _folder = folder;
            _values.Clear();
            string file = Path.Combine(folder, FileName);
            if (File.Exists(file))
            {
                foreach (string line in File.ReadAllLines(file))
                {
                    string[] parts = line.Split('\t');
                    string value = Uri.UnescapeDataString(parts[2]);
                    _values[Uri.UnescapeDataString(parts[1])] = parts[0] == "i" ? int.Parse(value) : value;
                }
            }
            return _values;
        }
    }
}
