// Stand-in for Unity's UnityEngine.RuntimeAnimatorController, an asset that the host fills with states and transitions (the real engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class RuntimeAnimatorController : Object
    {
        public RuntimeAnimatorController()
        {
            States = new List<AnimatorState>();
            Transitions = new List<AnimatorTransition>();
        }

        public List<AnimatorState> States { get; private set; }
        public List<AnimatorTransition> Transitions { get; private set; }

        /// <summary>
        /// Unity's RuntimeAnimatorController has no such method; here states are added in code,
        /// duplicate names are kept, and Find returns the first.
        /// </summary>
        public AnimatorState AddState(string name, float length = 1f, bool loop = true, string tag = null)
        {
            var state = new AnimatorState(name, length, loop, tag);
            States.Add(state);
            return state;
        }

        public AnimatorTransition AddTransition(string from, string to)
        {
            var transition = new AnimatorTransition(from, to);
            Transitions.Add(transition);
            return transition;
        }

        internal AnimatorState Find(string name)
        {
            return States.Find(s => s.Name == name);
        }
    }
}
