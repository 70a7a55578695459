// Stand-in for a transition of a Unity animator controller asset, filled by the host (the real engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimatorTransition
    {
        private readonly List<string> _triggers = new List<string>();
        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> _ints = new Dictionary<string, int>();

        internal AnimatorTransition(string from, string to)
        {
            From = from;
            To = to;
        }

        public string From { get; private set; }
        public string To { get; private set; }

        public AnimatorTransition OnTrigger(string name)
        {
            _triggers.Add(name);
            return this;
        }

        public AnimatorTransition OnBool(string name, bool value)
        {
            _bools[name] = value;
            return this;
        }

        /// <summary>
        /// Unity conditions can also test an int as greater, less or not equal; this stub tests
        /// only equality.
        /// </summary>
        public AnimatorTransition OnInt(string name, int value)
        {
            _ints[name] = value;
            return this;
        }

        internal bool Ready(Animator animator)
        {
            foreach (var name in _triggers)
            {
                if (!animator.GetBool(name))
                {
                    return false;
                }
            }
            foreach (var pair in _bools)
            {
                if (animator.GetBool(pair.Key) != pair.Value)
                {
                    return false;
                }
            }
            foreach (var pair in _ints)
            {
                if (animator.GetInteger(pair.Key) != pair.Value)
                {
                    return false;
                }
            }
            return true;
        }

        internal void Consume(Animator animator)
        {
            foreach (var name in _triggers)
            {
                animator.ResetTrigger(name);
            }
        }
    }
}
