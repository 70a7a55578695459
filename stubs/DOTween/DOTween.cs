// Stand-in for DOTween's DG.Tweening.DOTween (the real library is not available here).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        private static readonly List<Tween> _tweens = new List<Tween>();
        private static bool _initialized;

        public static bool defaultTimeScaleIndependent;

        /// <summary>
        /// Ignores its arguments, which DOTween applies as global settings.
        /// </summary>
        public static void Init(bool? recycleAllByDefault = null, bool? useSafeMode = null, LogBehaviour? logBehaviour = null)
        {
            if (!_initialized)
            {
                _initialized = true;
                Host.TweenUpdate += Update;
                Host.Resetting += Clear;
            }
        }

        public static Tweener To(Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration)
        {
            return Tweener.Create(null, getter, setter, endValue, duration);
        }

        /// <summary>
        /// fadeOut is ignored, while DOTween uses it to fade the shake out.
        /// </summary>
        public static Tweener Shake(Func<Vector3> getter, Action<Vector3> setter, float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            return new ShakeTweener(null, getter, setter, duration, strength, vibrato, randomness);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>
        /// Matches only a tween's target, by reference; DOTween also matches ids.
        /// </summary>
        public static void Kill(object targetOrId)
        {
            foreach (Tween tween in _tweens.ToArray())
            {
                if ((object)tween.Target == targetOrId)
                {
                    tween.Kill();
                }
            }
        }

        internal static void Add(Tween tween)
        {
            Init();
            _tweens.Add(tween);
        }

        internal static void Remove(Tween tween)
        {
            _tweens.Remove(tween);
        }

        private static void Update()
        {
            foreach (Tween tween in _tweens.ToArray())
            {
                tween.Advance(tween.Independent ? Time.unscaledDeltaTime : Time.deltaTime);
            }
        }

        private static void Clear()
        {
            _tweens.Clear();
            defaultTimeScaleIndependent = false;
        }
    }
}
