// Stand-in for the DOTween plug-in: the shortcut extension methods (Transform, RectTransform, Graphic, CanvasGroup, Material).
using System;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    /// <summary>
    /// Only these shortcuts exist here; DOTween has many more, such as DORotate and DOLocalRotate.
    /// </summary>
    public static class ShortcutExtensions
    {
        private static readonly System.Random sRandom = new System.Random();

        private static Tweener To(UnityEngine.Object target, float duration, Func<Action<float>> startup)
        {
            return DOTween.Add(new Tweener(target, duration, startup));
        }

        private static Color Lerp(Color a, Color b, float f)
        {
            return new Color(a.r + (b.r - a.r) * f, a.g + (b.g - a.g) * f, a.b + (b.b - a.b) * f, a.a + (b.a - a.a) * f);
        }

        /// <summary>
        /// snapping is ignored here and in every shortcut below; in DOTween, true rounds the
        /// tweened values to whole numbers.
        /// </summary>
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, duration, () =>
            {
                Vector3 start = target.position;
                return f => target.position = start + (endValue - start) * f;
            });
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return To(target, duration, () =>
            {
                Vector3 start = target.localPosition;
                return f => target.localPosition = start + (endValue - start) * f;
            });
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return To(target, duration, () =>
            {
                float start = target.localPosition.x;
                return f =>
                {
                    Vector3 p = target.localPosition;
                    p.x = start + (endValue - start) * f;
                    target.localPosition = p;
                };
            });
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return To(target, duration, () =>
            {
                float start = target.localPosition.y;
                return f =>
                {
                    Vector3 p = target.localPosition;
                    p.y = start + (endValue - start) * f;
                    target.localPosition = p;
                };
            });
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, duration, () =>
            {
                Vector3 start = target.localScale;
                return f => target.localScale = start + (endValue - start) * f;
            });
        }

        // Jumps to a new random offset vibrato times a second, shrinking to nothing at the end.
        public static Tweener DOShakePosition(this Transform target, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool snapping = false)
        {
            // randomness and snapping are ignored here, and each offset is a fresh random point in
            // a cube; DOTween uses randomness to vary the direction of each shake.
            return To(target, duration, () =>
            {
                Vector3 start = target.position;
                int shakes = Math.Max(1, (int)(vibrato * duration));
                int last = -1;
                Vector3 offset = Vector3.zero;
                return f =>
                {
                    int index = (int)(f * shakes);
                    if (index != last)
                    {
                        last = index;
                        offset = new Vector3(Next(), Next(), Next()) * (strength * (1f - f));
                    }
                    target.position = f >= 1f ? start : start + offset;
                };
            }).SetEase(Ease.Linear);
        }

        private static float Next()
        {
            return (float)(sRandom.NextDouble() * 2 - 1);
        }

        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return To(target, duration, () =>
            {
                float start = target.anchoredPosition.x;
                return f =>
                {
                    Vector2 p = target.anchoredPosition;
                    p.x = start + (endValue - start) * f;
                    target.anchoredPosition = p;
                };
            });
        }

        public static Tweener DOFade(this Graphic target, float endValue, float duration)
        {
            return To(target, duration, () =>
            {
                float start = target.color.a;
                return f =>
                {
                    Color c = target.color;
                    c.a = start + (endValue - start) * f;
                    target.color = c;
                };
            });
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, duration, () =>
            {
                float start = target.alpha;
                return f => target.alpha = start + (endValue - start) * f;
            });
        }

        public static Tweener DOColor(this Material target, Color endValue, float duration)
        {
            return To(target, duration, () =>
            {
                Color start = target.color;
                return f => target.color = Lerp(start, endValue, f);
            });
        }

        public static int DOKill(this Component target, bool complete = false)
        {
            return DOTween.Kill(target, complete);
        }
    }
}
