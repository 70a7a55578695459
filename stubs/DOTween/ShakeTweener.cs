// Stand-in for DOTween's shake tweens: random offsets around the start value that end on it (the real library is not available here).
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    internal sealed class ShakeTweener : Tweener
    {
        private readonly Func<Vector3> _getter;
        private readonly Action<Vector3> _setter;
        private readonly float _strength;
        private readonly int _vibrato;
        private readonly float _randomness;
        private Vector3 _origin;
        private Vector3[] _points;

        internal ShakeTweener(Object target, Func<Vector3> getter, Action<Vector3> setter, float duration, float strength, int vibrato, float randomness)
            : base(target, duration, Ease.Linear)
        {
            _getter = getter;
            _setter = setter;
            _strength = strength;
            _vibrato = vibrato;
            _randomness = randomness;
        }

        internal override void Begin()
        {
            _origin = _getter();
            _points = new Vector3[Mathf.Max(2, (int)(_vibrato * Span))];
            float angle = UnityEngine.Random.Range(0f, 360f);
            for (int i = 0; i < _points.Length - 1; i++)
            {
                float amplitude = _strength * (1 - i / (float)(_points.Length - 1));
                _points[i] = new Vector3(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle * Mathf.Deg2Rad)) * amplitude;
                angle += 180 + UnityEngine.Random.Range(-_randomness, _randomness);
            }
        }

        internal override void Render(float progress)
        {
            float x = progress * _points.Length;
            int i = Mathf.Min((int)x, _points.Length - 1);
            Vector3 from = i == 0 ? Vector3.zero : _points[i - 1];
            _setter(_origin + Vector3.LerpUnclamped(from, _points[i], x - i));
        }
    }
}
