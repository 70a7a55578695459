/*
 * Holds one language's id, display name and key-to-text table.
 */
using System.Collections.Generic;

namespace SimpleLocalization.Models
{
    public class SlLanguage
    {
        private readonly Dictionary<string, string> _values = new Dictionary<string, string>();

        public SlLanguage(string id, string name)
        {
            Id = id;
            Name = name;
        }

        public string Id { get; private set; }

        public string Name { get; private set; }

        public void SetValue(string key, string value)
        {
            // Setting an existing key overwrites its text.
            _values[key] = value;
        }

        public string GetValue(string key)
        {
            string value;
            // A null or unknown key returns the key itself, so missing entries show their key.
            return key != null && _values.TryGetValue(key, out value) ? value : key;
        }

        public string GetValue(string key, int number)
        {
            // Fills {0}: '{0} left' with 5 gives '5 left'; an unknown key becomes the format
            // string.
            return string.Format(GetValue(key), number);
        }
    }
}
