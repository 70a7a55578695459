// Stand-in for DOTween's DG.Tweening.Tween (the real library is not available here).
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public abstract class Tween
    {
        private float _elapsed;
        private bool _paused;
        private bool _completed;

        internal Tween(Object target, float duration, Ease ease)
        {
            Target = target;
            Span = duration;
            Easing = ease;
            Loops = 1;
            Independent = DOTween.defaultTimeScaleIndependent;
            Active = true;
            DOTween.Add(this);
        }

        internal Object Target { get; private set; }
        internal float Span { get; set; }
        internal Ease Easing { get; set; }
        internal int Loops { get; set; }
        internal bool Relative { get; set; }
        internal float Delay { get; set; }
        internal bool Independent { get; set; }
        internal bool Nested { get; set; }
        internal Action StartAction { get; set; }
        internal Action CompleteAction { get; set; }
        internal bool Active { get; private set; }
        internal bool Started { get; private set; }

        /// <summary>
        /// With infinite loops (-1) this gives a negative value, where DOTween returns infinity.
        /// </summary>
        public float Duration()
        {
            return Span * Loops;
        }

        public bool IsPlaying()
        {
            return Active && !_paused;
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Play()
        {
            _paused = false;
        }

        public void Kill()
        {
            Active = false;
            DOTween.Remove(this);
        }

        public void Complete()
        {
            if (Active)
            {
                Seek(Delay + Span * Loops);
            }
        }

        internal void Advance(float deltaTime)
        {
            if (Active && !_paused)
            {
                _elapsed += deltaTime;
                Seek(_elapsed);
            }
        }

        internal bool Seek(float elapsed)
        {
            if ((object)Target != null && Target == null)
            {
                Kill();
                return false;
            }
            if (elapsed < Delay && !Started)
            {
                return false;
            }
            float time = Mathf.Max(0, elapsed - Delay);
            if (!Started)
            {
                Started = true;
                Begin();
                if (StartAction != null)
                {
                    StartAction();
                }
            }
            bool done = Loops >= 0 && time >= Span * Loops - 0.0001f;
            int loop = done ? Loops - 1 : Span > 0 ? (int)(time / Span) : 0;
            float local = done ? Span : time - loop * Span;
            // Odd loops always run backwards here, as DOTween does only for Yoyo loops; its
            // default, Restart, replays forwards.
            if (loop % 2 == 1)
            {
                local = Span - local;
            }
            Render(Evaluate(Easing, Span > 0 ? local / Span : 1));
            if (done && !_completed)
            {
                _completed = true;
                if (!Nested)
                {
                    Kill();
                }
                if (CompleteAction != null)
                {
                    CompleteAction();
                }
            }
            return done;
        }

        internal virtual void Begin()
        {
        }

        internal abstract void Render(float progress);

        private static float Evaluate(Ease ease, float t)
        {
            const float back = 1.70158f;
            switch (ease)
            {
                case Ease.OutQuad: return t * (2 - t);
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InOutSine: return (1 - Mathf.Cos(Mathf.PI * t)) / 2;
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InBack: return t * t * ((back + 1) * t - back);
                case Ease.OutBack: return (t - 1) * (t - 1) * ((back + 1) * (t - 1) + back) + 1;
                // Any other ease is linear in this stub, while DOTween implements every Ease
                // value.
                default: return t;
            }
        }
    }
}
