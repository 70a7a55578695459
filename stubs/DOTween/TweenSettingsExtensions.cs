// Stand-in for DOTween's DG.Tweening.TweenSettingsExtensions (the real library is not available here).
using System;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.Easing = ease;
            return t;
        }

        /// <summary>
        /// loopType is ignored; in DOTween it picks restart, yoyo or incremental looping.
        /// </summary>
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            t.Loops = loops;
            return t;
        }

        public static T SetRelative<T>(this T t) where T : Tween
        {
            t.Relative = true;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.Delay = delay;
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween
        {
            t.Independent = isIndependentUpdate;
            return t;
        }

        public static T OnStart<T>(this T t, Action action) where T : Tween
        {
            t.StartAction = action;
            return t;
        }

        public static T OnComplete<T>(this T t, Action action) where T : Tween
        {
            t.CompleteAction = action;
            return t;
        }

        public static Tweener From(this Tweener t, bool isRelative = false)
        {
            t.SwapFrom(isRelative);
            return t;
        }
    }
}
