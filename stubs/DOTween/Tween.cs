// Stand-in (small working replacement) for DOTween: tweens, sequences and eases over game time.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InCubic, InOutCubic, OutBack, InBounce, Flash, OutQuad }

    public enum LoopType { Restart, Yoyo }

    public enum RotateMode { Fast, FastBeyond360 }

    public enum PathType { Linear, CatmullRom }

    public abstract class Tween
    {
        internal float duration, delay, pos = -1f;
        internal int loops = 1, loop;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal TweenCallback onComplete;
        internal bool started, killed;
        internal UnityEngine.Object target;

        internal bool TargetGone { get { return (object)target != null && target == null; } }

        internal virtual void Begin() { }

        // Applies the tween at a position inside one loop, coming from position a (-1 = before the start).
        internal abstract void Render(float a, float b);

        // Moves the tween on by dt; true once it has played its last loop.
        internal bool Advance(float dt)
        {
            if (!started)
            {
                delay -= dt;
                if (delay > 0f) return false;
                dt = -delay;
                delay = 0f;
                started = true;
                Begin();
            }
            while (true)
            {
                float p = Math.Max(pos, 0f);
                float q = p + Math.Min(dt, duration - p);
                dt -= q - p;
                if (loopType == LoopType.Yoyo && (loop & 1) == 1) Render(duration - p, duration - q);
                else Render(pos, q);
                pos = q;
                if (killed) return false;
                if (q < duration) return false;
                loop++;
                if ((loops >= 0 && loop >= loops) || duration <= 0f) return true;
                if (loopType == LoopType.Restart) Render(duration, 0f);
                pos = -1f;
            }
        }

        /// <summary>
        /// complete is ignored here, so the tween simply stops and onComplete never runs; in
        /// DOTween, passing true first jumps the tween to its end and fires its completion
        /// callback.
        /// </summary>
        public void Kill(bool complete = false)
        {
            killed = true;
        }

        internal static float Evaluate(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear:
                case Ease.Flash: // a single flash: straight from start to end
                    return t;
                case Ease.InCubic:
                    return t * t * t;
                case Ease.InOutCubic:
                    if (t < 0.5f) return 4f * t * t * t;
                    t -= 1f;
                    return 4f * t * t * t + 1f;
                case Ease.OutBack:
                    t -= 1f;
                    return t * t * (2.70158f * t + 1.70158f) + 1f;
                case Ease.InBounce:
                    return 1f - OutBounce(1f - t);
                default:
                    return t * (2f - t);
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1f / 2.75f) return 7.5625f * t * t;
            if (t < 2f / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }

    public class Tweener : Tween
    {
        internal Func<Vector3> getter;
        internal Action<Vector3> setter;
        internal Func<Vector3, Vector3, float, Vector3> lerp = (a, b, t) => a + (b - a) * t;
        internal Vector3 from, to;
        internal bool captured;

        internal Tweener() { }

        internal override void Begin()
        {
            if (captured) return;
            from = getter();
            captured = true;
        }

        internal override void Render(float a, float b)
        {
            setter(lerp(from, to, Evaluate(ease, duration > 0f ? b / duration : 1f)));
        }
    }

    public class Sequence : Tween
    {
        class Item { public float at; public Tween tween; public TweenCallback callback; }

        readonly List<Item> items = new List<Item>();

        internal Sequence() { ease = Ease.Linear; }

        void Place(Item item, float span)
        {
            int i = items.Count;
            while (i > 0 && items[i - 1].at > item.at) i--;
            items.Insert(i, item);
            // Only one loop of the nested tween counts, and Play ignores its loops, whereas
            // DOTween sizes a nested tween by its full looped length.
            duration = Math.Max(duration, item.at + span);
            if (item.tween != null) DOTween.live.Remove(item.tween);
        }

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            Place(new Item { at = atPosition, tween = t }, t.duration);
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback)
        {
            Place(new Item { at = duration, callback = callback }, 0f);
            return this;
        }

        /// <summary>
        /// The sequence's own ease is never applied here, so a SetEase call on it has no effect;
        /// DOTween eases the whole sequence.
        /// </summary>
        internal override void Render(float a, float b)
        {
            if (b >= a)
            {
                for (int i = 0; i < items.Count; i++)
                {
                    Item it = items[i];
                    if (it.at > b) break;
                    if (it.tween == null)
                    {
                        if (it.at > a && it.callback != null) it.callback();
                    }
                    else if (it.at + it.tween.duration >= a) Play(it, b);
                    if (killed) return;
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0 && !killed; i--)
                {
                    Item it = items[i];
                    if (it.tween != null && it.tween.started && it.at <= a && it.at + it.tween.duration >= b) Play(it, b);
                }
            }
        }

        void Play(Item it, float b)
        {
            Tween t = it.tween;
            if (t.TargetGone) { killed = true; return; }
            if (!t.started) { t.started = true; t.Begin(); }
            t.Render(-1f, Math.Min(Math.Max(b - it.at, 0f), t.duration));
        }
    }
}
