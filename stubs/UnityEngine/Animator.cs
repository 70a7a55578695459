// Stand-in for Unity's UnityEngine.Animator, playing a stand-in RuntimeAnimatorController (the real engine is not available here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Animator : Behaviour
    {
        [SerializeField]
        private RuntimeAnimatorController _controller;

        private readonly Dictionary<string, bool> _bools = new Dictionary<string, bool>();
        private readonly Dictionary<string, int> _ints = new Dictionary<string, int>();
        private readonly Dictionary<string, float> _floats = new Dictionary<string, float>();
        private readonly Dictionary<AnimatorState, List<StateMachineBehaviour>> _behaviours = new Dictionary<AnimatorState, List<StateMachineBehaviour>>();
        [NonSerialized]
        private AnimatorState _state;
        [NonSerialized]
        private float _time;

        [field: NonSerialized]
        public float speed { get; set; } = 1f;

        public RuntimeAnimatorController runtimeAnimatorController
        {
            get
            {
                return _controller;
            }
            set
            {
                _controller = value;
                _state = null;
                _time = 0;
                _behaviours.Clear();
            }
        }

        private AnimatorState Current
        {
            get
            {
                return _state != null || _controller == null ? _state : _controller.States.FirstOrDefault();
            }
        }

        public void SetBool(string name, bool value)
        {
            _bools[name] = value;
        }

        /// <summary>
        /// Unknown names give the default here; Unity also warns that the parameter does not exist.
        /// </summary>
        public bool GetBool(string name)
        {
            return _bools.GetValueOrDefault(name);
        }

        public void SetInteger(string name, int value)
        {
            _ints[name] = value;
        }

        public int GetInteger(string name)
        {
            return _ints.GetValueOrDefault(name);
        }

        public void SetFloat(string name, float value)
        {
            _floats[name] = value;
        }

        public float GetFloat(string name)
        {
            return _floats.GetValueOrDefault(name);
        }

        public void SetTrigger(string name)
        {
            _bools[name] = true;
        }

        public void ResetTrigger(string name)
        {
            _bools[name] = false;
        }

        /// <summary>
        /// layerIndex is ignored, as this stub has one layer.
        /// </summary>
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            return new AnimatorStateInfo(Current, _time);
        }

        /// <summary>
        /// Switches at once and resets time even for an unknown state; Unity applies Play on its
        /// next update and warns about unknown states.
        /// </summary>
        public void Play(string stateName)
        {
            var next = _controller.Find(stateName);
            if (next != null)
            {
                ChangeState(next);
            }
            _time = 0;
        }

        internal void HostStep(float deltaTime)
        {
            float step = deltaTime * speed;
            if (_state == null && Current != null)
            {
                ChangeState(Current);
            }
            if (_state == null)
            {
                _time += step;
                return;
            }

            // A taken transition switches state at once, without the blending Unity transitions
            // can have.
            var transition = _controller.Transitions.FirstOrDefault(t => t.From == null && t.To != _state.Name && t.Ready(this))
                ?? _controller.Transitions.FirstOrDefault(t => t.From == _state.Name && t.Ready(this));
            if (transition != null)
            {
                transition.Consume(this);
                ChangeState(_controller.Find(transition.To));
            }

            var state = _state;
            float before = _time;
            _time += step;
            foreach (var animationEvent in state.Events)
            {
                for (int n = Passed(state, animationEvent.Time, _time) - Passed(state, animationEvent.Time, before); n > 0 && _state == state; n--)
                {
                    // Events call their method with no argument, though Unity animation events can
                    // pass one.
                    gameObject.SendMessage(animationEvent.Method);
                }
            }

            // Root motion is a fixed horizontal speed signed by the x scale, not motion from the
            // clip.
            if (state.RootSpeed != 0)
            {
                transform.position += Vector3.right * (Mathf.Sign(transform.localScale.x) * state.RootSpeed * step);
            }
            var info = GetCurrentAnimatorStateInfo(0);
            foreach (var behaviour in Behaviours(state))
            {
                behaviour.OnStateUpdate(this, info, 0);
            }
            if (_state == state && !state.Loop && state.Next != null && info.normalizedTime >= 1)
            {
                ChangeState(_controller.Find(state.Next));
            }
        }

        private static int Passed(AnimatorState state, float normalizedTime, float time)
        {
            float at = normalizedTime * state.Length;
            return time > at ? (int)Math.Ceiling((time - at) / state.Length) : 0;
        }

        private void ChangeState(AnimatorState next)
        {
            if (_state != null)
            {
                var info = GetCurrentAnimatorStateInfo(0);
                foreach (var behaviour in Behaviours(_state))
                {
                    behaviour.OnStateExit(this, info, 0);
                }
            }
            foreach (var state in _controller.States.Where(s => _state == null || s == _state))
            {
                foreach (var path in state.Children.Except(next.Children))
                {
                    SetChild(path, false);
                }
            }

            _state = next;
            _time = 0;
            foreach (var path in next.Children)
            {
                SetChild(path, true);
            }
            var enterInfo = GetCurrentAnimatorStateInfo(0);
            foreach (var behaviour in Behaviours(next))
            {
                behaviour.OnStateEnter(this, enterInfo, 0);
            }
        }

        private List<StateMachineBehaviour> Behaviours(AnimatorState state)
        {
            List<StateMachineBehaviour> behaviours;
            if (!_behaviours.TryGetValue(state, out behaviours))
            {
                behaviours = state.Behaviours.Select(b => b.Clone()).ToList();
                _behaviours[state] = behaviours;
            }
            return behaviours;
        }

        private void SetChild(string path, bool active)
        {
            var child = transform;
            foreach (var name in path.Split('/'))
            {
                var parent = child;
                child = Enumerable.Range(0, parent.childCount).Select(i => parent.GetChild(i)).First(c => c.name == name);
            }
            child.gameObject.SetActive(active);
        }
    }
}
