// Stand-in for Unity's UnityEngine.Events.UnityEvent (the real engine is not available here).
using System.Collections.Generic;

namespace UnityEngine.Events
{
    /// <summary>
    /// Unlike Unity's event, this one holds no persistent listeners set in the inspector, only
    /// those added in code.
    /// </summary>
    public class UnityEvent
    {
        private readonly List<UnityAction> _listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _listeners.Add(call);
        }

        public void RemoveAllListeners()
        {
            _listeners.Clear();
        }

        public void Invoke()
        {
            UnityAction[] listeners = _listeners.ToArray();
            for (int i = 0; i < listeners.Length; i++)
            {
                listeners[i]();
            }
        }
    }
}
