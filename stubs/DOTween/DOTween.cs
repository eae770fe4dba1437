// Stand-in (small working replacement) for DOTween: the tween list and the behaviour that drives it every frame.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal static readonly List<Tween> live = new List<Tween>();
        static DOTweenComponent driver;

        internal static T Add<T>(T t) where T : Tween
        {
            if (driver == null)
            {
                GameObject go = new GameObject("[DOTween]");
                Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<DOTweenComponent>();
            }
            live.Add(t);
            return t;
        }

        public static Sequence Sequence()
        {
            return Add(new Sequence());
        }

        public static void KillAll()
        {
            foreach (Tween t in live) t.killed = true;
            live.Clear();
        }

        internal static void Tick(float dt)
        {
            foreach (Tween t in live.ToArray())
            {
                if (t.killed) continue;
                if (t.TargetGone) { t.killed = true; continue; }
                bool done = t.Advance(dt);
                if (t.killed || !done) continue;
                t.killed = true;
                if (t.onComplete != null) t.onComplete();
            }
            live.RemoveAll(t => t.killed);
        }
    }

    class DOTweenComponent : MonoBehaviour
    {
        void Update()
        {
            DOTween.Tick(Time.deltaTime);
        }
    }

    public static class DOVirtual
    {
        /// <summary>
        /// This stub times the delay with Time.deltaTime, so the delay follows Time.timeScale;
        /// DOTween's DelayedCall takes an ignoreTimeScale argument that defaults to true.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback)
        {
            return DOTween.Sequence().AppendInterval(delay).OnComplete(callback);
        }
    }
}
