// Stand-in for DOTween's DG.Tweening.Tweener (the real library is not available here).
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public abstract class Tweener : Tween
    {
        internal Tweener(Object target, float duration, Ease ease) : base(target, duration, ease)
        {
        }

        internal virtual void SwapFrom(bool relative)
        {
        }

        internal static Tweener Create(Object target, Func<float> getter, Action<float> setter, float endValue, float duration)
        {
            return new ValueTweener<float>(target, getter, setter, endValue, duration, Mathf.LerpUnclamped, (a, b) => a + b);
        }

        internal static Tweener Create(Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, getter, setter, endValue, duration, Vector3.LerpUnclamped, (a, b) => a + b);
        }

        internal static Tweener Create(Object target, Func<Color> getter, Action<Color> setter, Color endValue, float duration)
        {
            return new ValueTweener<Color>(target, getter, setter, endValue, duration, Color.LerpUnclamped, (a, b) => a + b);
        }
    }
}
