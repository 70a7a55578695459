/*
 * Base for components that register with Sl on Awake, get one SetValue call with the current
 * language id and their key, and unregister on destroy.
 */
using UnityEngine;

namespace SimpleLocalization.Models
{
    public abstract class SlItem : MonoBehaviour
    {
        [SerializeField]
        private string _localizationKey;

        public string LocalizationKey
        {
            get { return _localizationKey; }
        }

        /// <summary>
        /// Overrides must call base.Awake to keep registration and the first value.
        /// </summary>
        protected virtual void Awake()
        {
            Sl.AddItem(this);
            SetValue(Sl.CurrentLanguage.Id, _localizationKey);
        }

        protected virtual void OnDestroy()
        {
            Sl.RemoveItem(this);
        }

        public abstract void SetValue(string languageId, string key);
    }
}
