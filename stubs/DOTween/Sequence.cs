// Stand-in for DOTween's DG.Tweening.Sequence (the real library is not available here).
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public sealed class Sequence : Tween
    {
        private readonly List<Tween> _tweens = new List<Tween>();
        private readonly List<float> _positions = new List<float>();
        private float _lastPosition;

        internal Sequence() : base(null, 0, Ease.Linear)
        {
        }

        public Sequence Append(Tween t)
        {
            return Insert(Span, t);
        }

        public Sequence Join(Tween t)
        {
            return Insert(_lastPosition, t);
        }

        /// <summary>
        /// DOTween refuses a null tween, or one already in a sequence, and logs an error; this stub
        /// checks for neither.
        /// </summary>
        public Sequence Insert(float atPosition, Tween t)
        {
            DOTween.Remove(t);
            t.Nested = true;
            _tweens.Add(t);
            _positions.Add(atPosition);
            _lastPosition = atPosition;
            Span = Mathf.Max(Span, atPosition + t.Delay + t.Duration());
            return this;
        }

        internal override void Render(float progress)
        {
            float time = progress * Span;
            for (int i = 0; i < _tweens.Count; i++)
            {
                if (time >= _positions[i] || _tweens[i].Started)
                {
                    _tweens[i].Seek(Mathf.Max(0, time - _positions[i]));
                }
            }
        }
    }
}
