// Stand-in for DOTween (DG.Tweening): the shortcut extension methods that start a tween on a transform, a fade on
// an Image, CanvasGroup or SpriteRenderer, and the typing of a Text.
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration) =>
            Tweener.To(target, () => target.position, v => target.position = v, endValue, duration, TweenValues.Lerp, TweenValues.Add);
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration) =>
            Tweener.To(target, () => target.localPosition.x, x => { var p = target.localPosition; p.x = x; target.localPosition = p; },
                endValue, duration, TweenValues.Lerp, TweenValues.Add);
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration) =>
            Tweener.To(target, () => target.localPosition.y, y => { var p = target.localPosition; p.y = y; target.localPosition = p; },
                endValue, duration, TweenValues.Lerp, TweenValues.Add);

        public static Tweener DOFade(this Image target, float endValue, float duration) => FadeGraphic(target, endValue, duration);
        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration) =>
            Tweener.To(target, () => target.alpha, a => target.alpha = a, endValue, duration, TweenValues.Lerp, TweenValues.Add);
        public static Tweener DOFade(this SpriteRenderer target, float endValue, float duration) =>
            Tweener.To(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; },
                endValue, duration, TweenValues.Lerp, TweenValues.Add);

        /// <summary>Types the text out: after a fraction p of the duration, the first p of it shows.</summary>
        public static Tweener DOText(this Text target, string endValue, float duration) =>
            Tweener.To(target, () => target.text, s => target.text = s, endValue ?? "", duration, TweenValues.Type);

        internal static Tweener FadeGraphic(Graphic target, float endValue, float duration) =>
            Tweener.To(target, () => target.color.a, a => { var c = target.color; c.a = a; target.color = c; },
                endValue, duration, TweenValues.Lerp, TweenValues.Add);
    }
}

namespace DG.Tweening.Plugins.Options
{
    /// <summary>How each kind of value goes from its start to its end value.</summary>
    internal static class TweenValues
    {
        internal static float Lerp(float a, float b, float k) => a + (b - a) * k;
        internal static float Add(float a, float b) => a + b;
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float k) => Vector3.LerpUnclamped(a, b, k);
        internal static Vector3 Add(Vector3 a, Vector3 b) => a + b;
        /// <summary>The end text's first chars replace the start text's, in proportion to k.</summary>
        internal static string Type(string start, string end, float k)
        {
            int n = (int)System.Math.Round(end.Length * (double)k);
            if (n >= end.Length) return end;
            return end.Substring(0, n) + (start.Length > n ? start.Substring(n) : "");
        }
    }
}
