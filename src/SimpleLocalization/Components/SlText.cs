/*
 * Writes the string Sl.GetValue returns for a language and key into this object's Text.
 */
using SimpleLocalization.Models;
using UnityEngine;
using UnityEngine.UI;

namespace SimpleLocalization.Components
{
    [RequireComponent(typeof(Text))]
    public class SlText : SlItem
    {
        public override void SetValue(string languageId, string key)
        {
            GetComponent<Text>().text = Sl.GetValue(languageId, key);
        }
    }
}
