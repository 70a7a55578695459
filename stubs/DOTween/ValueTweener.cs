// Stand-in for DOTween's TweenerCore: a tween of one value from its start to an end (the real library is not available here).
using System;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    internal sealed class ValueTweener<T> : Tweener
    {
        private readonly Func<T> _getter;
        private readonly Action<T> _setter;
        private readonly Func<T, T, float, T> _lerp;
        private readonly Func<T, T, T> _add;
        private T _start;
        private T _end;

        internal ValueTweener(Object target, Func<T> getter, Action<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
            : base(target, duration, Ease.OutQuad)
        {
            _getter = getter;
            _setter = setter;
            _end = endValue;
            _lerp = lerp;
            _add = add;
        }

        internal override void SwapFrom(bool relative)
        {
            T current = _getter();
            _setter(relative ? _add(current, _end) : _end);
            _end = current;
            Relative = false;
        }

        internal override void Begin()
        {
            _start = _getter();
            if (Relative)
            {
                _end = _add(_start, _end);
            }
        }

        internal override void Render(float progress)
        {
            _setter(_lerp(_start, _end, progress));
        }
    }
}
