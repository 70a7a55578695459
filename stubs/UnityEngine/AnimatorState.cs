// Stand-in for a state of a Unity animator controller asset, filled by the host (the real engine is not available here).
using System.Collections.Generic;

namespace UnityEngine
{
    public class AnimatorState
    {
        internal AnimatorState(string name, float length, bool loop, string tag)
        {
            Name = name;
            Length = length;
            Loop = loop;
            Tag = tag;
            Children = new List<string>();
            Events = new List<(float Time, string Method)>();
            Behaviours = new List<StateMachineBehaviour>();
        }

        public string Name { get; private set; }
        public string Tag { get; private set; }
        public float Length { get; private set; }
        public bool Loop { get; private set; }
        public string Next { get; private set; }
        public float RootSpeed { get; private set; }
        public List<string> Children { get; private set; }
        public List<(float Time, string Method)> Events { get; private set; }
        public List<StateMachineBehaviour> Behaviours { get; private set; }

        public AnimatorState SetNext(string state)
        {
            Next = state;
            return this;
        }

        public AnimatorState SetRootSpeed(float speed)
        {
            RootSpeed = speed;
            return this;
        }

        public AnimatorState AddChild(string path)
        {
            Children.Add(path);
            return this;
        }

        public AnimatorState AddEvent(float normalizedTime, string method)
        {
            Events.Add((normalizedTime, method));
            return this;
        }

        public AnimatorState AddBehaviour(StateMachineBehaviour behaviour)
        {
            Behaviours.Add(behaviour);
            return this;
        }
    }
}
