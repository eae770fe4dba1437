// Stand-in (small working replacement) for DOTween: the DO* shortcuts and the tween settings the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static Tweener To(UnityEngine.Object target, Func<Vector3> getter, Action<Vector3> setter, Vector3 endValue, float duration,
            Func<Vector3, Vector3, float, Vector3> lerp = null)
        {
            Tweener t = DOTween.Add(new Tweener { target = target, getter = getter, setter = setter, to = endValue, duration = duration });
            if (lerp != null) t.lerp = lerp;
            if (duration <= 0f)
            {
                t.started = true;
                t.Begin();
                t.Render(-1f, 0f);
            }
            return t;
        }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localScale, v => target.localScale = v, endValue, duration);
        }

        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return DOScale(target, new Vector3(endValue, endValue, endValue), duration);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.position, v => target.position = v, endValue, duration);
        }

        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localPosition, v => target.localPosition = v, endValue, duration);
        }

        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition, v =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(v.x, p.y, p.z);
            }, new Vector3(endValue, 0f, 0f), duration);
        }

        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration)
        {
            return To(target, () => target.localPosition, v =>
            {
                Vector3 p = target.localPosition;
                target.localPosition = new Vector3(p.x, v.y, p.z);
            }, new Vector3(0f, endValue, 0f), duration);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            return To(target, () => target.eulerAngles, v => target.eulerAngles = v, endValue, duration,
                mode == RotateMode.Fast ? Shortest : (Func<Vector3, Vector3, float, Vector3>)null);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return To(target, () => target.localEulerAngles, v => target.localEulerAngles = v, endValue, duration, Shortest);
        }

        // The path starts at the current local position; the tween moves at an even speed along it.
        public static Tweener DOLocalPath(this Transform target, Vector3[] path, float duration, PathType pathType)
        {
            Vector3[] points = null;
            float[] lengths = null;
            return To(target, () => target.localPosition, v => target.localPosition = v, Vector3.zero, duration, (a, b, k) =>
            {
                if (points == null)
                {
                    points = MakePath(a, path, pathType);
                    lengths = new float[points.Length];
                    for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + Distance(points[i - 1], points[i]);
                }
                float d = Math.Min(Math.Max(k, 0f), 1f) * lengths[lengths.Length - 1];
                int j = 1;
                while (j < points.Length - 1 && lengths[j] < d) j++;
                if (j >= points.Length) return points[0];
                float seg = lengths[j] - lengths[j - 1];
                return points[j - 1] + (points[j] - points[j - 1]) * (seg > 0f ? (d - lengths[j - 1]) / seg : 1f);
            });
        }

        public static Tweener DOFade(this Image target, float endValue, float duration)
        {
            return Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this Text target, float endValue, float duration)
        {
            return Fade(target, () => target.color, c => target.color = c, endValue, duration);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            return To(target, () => new Vector3(target.alpha, 0f, 0f), v => target.alpha = v.x, new Vector3(endValue, 0f, 0f), duration);
        }

        static Tweener Fade(UnityEngine.Object target, Func<Color> get, Action<Color> set, float endValue, float duration)
        {
            return To(target, () => new Vector3(get().a, 0f, 0f), v =>
            {
                Color c = get();
                set(new Color(c.r, c.g, c.b, v.x));
            }, new Vector3(endValue, 0f, 0f), duration);
        }

        // Euler angles turned the short way round on each axis.
        static Vector3 Shortest(Vector3 a, Vector3 b, float k)
        {
            return b - new Vector3(Wrap(b.x - a.x), Wrap(b.y - a.y), Wrap(b.z - a.z)) * (1f - k);
        }

        static float Wrap(float d)
        {
            d %= 360f;
            if (d > 180f) d -= 360f;
            else if (d < -180f) d += 360f;
            return d;
        }

        static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = b - a;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        static Vector3[] MakePath(Vector3 start, Vector3[] waypoints, PathType pathType)
        {
            List<Vector3> wps = new List<Vector3> { start };
            wps.AddRange(waypoints);
            if (pathType == PathType.Linear || wps.Count < 2) return wps.ToArray();
            List<Vector3> points = new List<Vector3> { start };
            for (int i = 0; i < wps.Count - 1; i++)
            {
                Vector3 p0 = i > 0 ? wps[i - 1] : wps[0] + (wps[0] - wps[1]);
                Vector3 p1 = wps[i], p2 = wps[i + 1];
                Vector3 p3 = i + 2 < wps.Count ? wps[i + 2] : p2 + (p2 - p1);
                for (int s = 1; s <= 10; s++)
                {
                    float u = s / 10f;
                    points.Add((p1 * 2f + (p2 - p0) * u + (p0 * 2f - p1 * 5f + p2 * 4f - p3) * (u * u)
                        + (p1 * 3f - p0 - p2 * 3f + p3) * (u * u * u)) * 0.5f);
                }
            }
            return points.ToArray();
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }

        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            t.delay = delay;
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween
        {
            t.loops = loops;
            t.loopType = loopType;
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            t.onComplete = action;
            return t;
        }

        // The tween starts from the given value (applied at once) and goes to the current one.
        public static T From<T>(this T t) where T : Tweener
        {
            t.from = t.to;
            t.to = t.getter();
            t.captured = true;
            t.setter(t.from);
            return t;
        }
    }
}
