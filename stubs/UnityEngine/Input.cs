// Stand-in for Unity's UnityEngine.Input, answering what the host sets (the real engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Input
    {
        private static readonly Dictionary<string, float> _axes = new Dictionary<string, float>();
        private static readonly HashSet<KeyCode> _keys = new HashSet<KeyCode>();
        private static bool _clickPending;
        private static bool _click;

        public static float GetAxis(string axisName)
        {
            float value;
            return _axes.TryGetValue(axisName, out value) ? value : 0;
        }

        public static bool GetKey(KeyCode key)
        {
            return _keys.Contains(key);
        }

        /// <summary>
        /// The button argument is ignored: every button reports the host's single click for the
        /// frame, whereas Unity reports each mouse button separately.
        /// </summary>
        public static bool GetMouseButtonDown(int button)
        {
            return _click;
        }

        internal static void SetAxis(string axisName, float value)
        {
            _axes[axisName] = value;
        }

        internal static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                _keys.Add(key);
            }
            else
            {
                _keys.Remove(key);
            }
        }

        internal static void Click()
        {
            _clickPending = true;
        }

        internal static void BeginFrame()
        {
            _click = _clickPending;
            _clickPending = false;
        }

        internal static void EndFrame()
        {
            _click = false;
        }

        internal static void Reset()
        {
            _axes.Clear();
            _keys.Clear();
            _clickPending = false;
            _click = false;
        }
    }
}
