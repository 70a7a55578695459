// Stand-in for DOTween's shortcut extensions on Unity components (the real library is not available here).
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        /// <summary>
        /// DOTween's move shortcuts take an optional snapping flag; the move shortcuts here do not.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return Tweener.Create(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOMoveX(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.position.x, v => target.position = new Vector3(v, target.position.y, target.position.z), endValue, duration);
        }

        public static Tweener DOMoveY(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.position.y, v => target.position = new Vector3(target.position.x, v, target.position.z), endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localPosition.x, v => target.localPosition = new Vector3(v, target.localPosition.y, target.localPosition.z), endValue, duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localPosition.y, v => target.localPosition = new Vector3(target.localPosition.x, v, target.localPosition.z), endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale, v => target.localScale = v, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOScaleX(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale.x, v => target.localScale = new Vector3(v, target.localScale.y, target.localScale.z), endValue, duration);
        }

        public static Tweener DOScaleY(this Transform target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.localScale.y, v => target.localScale = new Vector3(target.localScale.x, v, target.localScale.z), endValue, duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration, LerpAngles, (a, b) => a + b);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new ValueTweener<Vector3>(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, LerpAngles, (a, b) => a + b);
        }

        /// <summary>
        /// Vibrato and randomness are fixed at 10 and 90, which are DOTween's defaults, and the
        /// snapping and fade-out options are not offered.
        /// </summary>
        public static Tweener DOShakePosition(this Transform target, float duration, float strength)
        {
            return new ShakeTweener(target, () => target.localPosition, v => target.localPosition = v, duration, strength, 10, 90);
        }

        /// <summary>
        /// DOTween's DOKill returns the number of tweens killed and can complete them first; this
        /// one returns nothing.
        /// </summary>
        public static void DOKill(this Transform target)
        {
            DOTween.Kill(target);
        }

        public static Tweener DOColor(this SpriteRenderer target, Color endValue, float duration)
        {
            return Tweener.Create(target, () => target.color, v => target.color = v, endValue, duration);
        }

        public static Tweener DOColor(this Graphic target, Color endValue, float duration)
        {
            return Tweener.Create(target, () => target.color, v => target.color = v, endValue, duration);
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.color.a, v => target.color = new Color(target.color.r, target.color.g, target.color.b, v), endValue, duration);
        }

        public static Tweener DOFade(this AudioSource target, float endValue, float duration)
        {
            return Tweener.Create(target, () => target.volume, v => target.volume = v, endValue, duration);
        }

        private static Vector3 LerpAngles(Vector3 from, Vector3 to, float t)
        {
            return new Vector3(LerpAngle(from.x, to.x, t), LerpAngle(from.y, to.y, t), LerpAngle(from.z, to.z, t));
        }

        private static float LerpAngle(float from, float to, float t)
        {
            float delta = (to - from) % 360;
            if (delta > 180)
            {
                delta -= 360;
            }
            else if (delta < -180)
            {
                delta += 360;
            }
            return from + delta * t;
        }
    }
}
