// Stand-in for DOTween's manager (DOTween: To, Sequence, control by target or id; the frame component) and DOVirtual.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        public static Ease defaultEaseType = Ease.OutQuad;

        internal static readonly List<Tween> tweens = new List<Tween>();
        static DOTweenComponent component;

        static DOTween() { EngineLoop.Resetting += () => tweens.Clear(); }

        // Every new tween lives here until it is killed or nested in a sequence; the hidden
        // component (made again after the engine destroyed it) advances them once a frame.
        internal static T Register<T>(T t) where T : Tween
        {
            if (component == null)
            {
                tweens.Clear();
                var go = new GameObject("[DOTween]");
                UnityEngine.Object.DontDestroyOnLoad(go);
                component = go.AddComponent<DOTweenComponent>();
            }
            tweens.Add(t);
            return t;
        }

        internal static void Step(float dt)
        {
            foreach (var t in tweens.ToArray())
            {
                if (!t.active || t.parent != null) continue;
                // A tween whose target object was destroyed dies silently, as do tweens whose setter or callback throws.
                if (t.target is UnityEngine.Object o && o == null) { t.active = false; continue; }
                try { t.Update(dt); }
                catch (Exception e) { Debug.LogError("DOTween: tween killed after an error: " + e); t.active = false; }
            }
            tweens.RemoveAll(t => !t.active);
        }

        public static TweenerCore<T> To<T>(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration)
        {
            return Register(new TweenerCore<T>(getter, setter, endValue, duration, Lerps.Of<T>()));
        }

        public static Sequence Sequence() { return Register(new Sequence()); }

        // Each control call returns how many tweens with that target or id it changed.
        static int Each(object targetOrId, Func<Tween, bool> op)
        {
            int n = 0;
            foreach (var t in tweens.ToArray())
                if (t.active && t.parent == null && (ReferenceEquals(t.target, targetOrId) || Equals(t.id, targetOrId)) && op(t)) n++;
            return n;
        }

        public static int Kill(object targetOrId, bool complete = false) { return Each(targetOrId, t => t.Kill(complete)); }
        public static int Complete(object targetOrId, bool withCallbacks = false) { return Each(targetOrId, t => t.Complete(withCallbacks)); }
        public static int Pause(object targetOrId) { return Each(targetOrId, t => t.Pause()); }
        public static int Play(object targetOrId) { return Each(targetOrId, t => t.Play()); }
        public static int TogglePause(object targetOrId) { return Each(targetOrId, t => t.TogglePause()); }
        public static int Flip(object targetOrId) { return Each(targetOrId, t => t.Flip()); }
        public static int PlayForward(object targetOrId) { return Each(targetOrId, t => t.PlayForward()); }
        public static int PlayBackwards(object targetOrId) { return Each(targetOrId, t => t.PlayBackwards()); }
        public static int Restart(object targetOrId, bool includeDelay = true) { return Each(targetOrId, t => t.Restart(includeDelay)); }
        public static int Rewind(object targetOrId, bool includeDelay = true) { return Each(targetOrId, t => t.Rewind(includeDelay)); }
        public static int SmoothRewind(object targetOrId) { return Each(targetOrId, t => t.SmoothRewind()); }
        public static int Goto(object targetOrId, float to, bool andPlay = false) { return Each(targetOrId, t => t.Goto(to, andPlay)); }
    }

    public static class DOVirtual
    {
        // Calls back once `delay` seconds have played (the tween's own duration, so SetDelay adds to it).
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            // ignoreTimeScale is ignored here, so the call waits on scaled frame time, unlike
            // DOTween, where the default of true makes a delayed call count unscaled time.
            return DOTween.To(() => 0f, x => { }, 1f, delay).SetEase(Ease.Linear).OnStepComplete(callback);
        }

        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return DOTween.To(() => from, x => onVirtualUpdate(x), to, duration);
        }
    }

    // Unclamped interpolation per tweened value type.
    static class Lerps
    {
        static readonly Dictionary<Type, Delegate> table = new Dictionary<Type, Delegate>
        {
            [typeof(float)] = new Func<float, float, float, float>((a, b, f) => a + (b - a) * f),
            [typeof(double)] = new Func<double, double, float, double>((a, b, f) => a + (b - a) * f),
            [typeof(int)] = new Func<int, int, float, int>((a, b, f) => (int)Math.Round(a + (b - (double)a) * f)),
            [typeof(uint)] = new Func<uint, uint, float, uint>((a, b, f) => (uint)Math.Round(a + (b - (double)a) * f)),
            [typeof(long)] = new Func<long, long, float, long>((a, b, f) => (long)Math.Round(a + (b - (double)a) * f)),
            [typeof(ulong)] = new Func<ulong, ulong, float, ulong>((a, b, f) => (ulong)Math.Round(a + (b - (double)a) * f)),
            [typeof(Vector2)] = new Func<Vector2, Vector2, float, Vector2>((a, b, f) => a + (b - a) * f),
            [typeof(Vector3)] = new Func<Vector3, Vector3, float, Vector3>((a, b, f) => a + (b - a) * f),
            [typeof(Vector4)] = new Func<Vector4, Vector4, float, Vector4>((a, b, f) => a + (b - a) * f),
            [typeof(Color)] = new Func<Color, Color, float, Color>((a, b, f) => a + (b - a) * f),
            [typeof(Color2)] = new Func<Color2, Color2, float, Color2>((a, b, f) => new Color2(a.ca + (b.ca - a.ca) * f, a.cb + (b.cb - a.cb) * f)),
            [typeof(Quaternion)] = new Func<Quaternion, Quaternion, float, Quaternion>(Quaternion.SlerpUnclamped),
            [typeof(Rect)] = new Func<Rect, Rect, float, Rect>((a, b, f) => new Rect(a.x + (b.x - a.x) * f, a.y + (b.y - a.y) * f, a.width + (b.width - a.width) * f, a.height + (b.height - a.height) * f)),
        };

        internal static Func<T, T, float, T> Of<T>()
        {
            if (table.TryGetValue(typeof(T), out var d)) return (Func<T, T, float, T>)d;
            // A type with no entry throws only at run time in this stub. DOTween offers To only
            // through typed overloads, so such a call would not compile there, and it can also
            // tween strings, which this table lacks.
            throw new NotSupportedException("DOTween.To can't tween a " + typeof(T).Name);
        }
    }
}

namespace DG.Tweening.Core
{
    // The hidden object's component: advances every live tween by the frame's time.
    public class DOTweenComponent : MonoBehaviour
    {
        /// <summary>
        /// In this stub every tween advances only here, by scaled Time.deltaTime, unlike DOTween,
        /// where SetUpdate can move a tween to late or fixed update or to unscaled time.
        /// </summary>
        void Update() { DOTween.Step(Time.deltaTime); }
    }
}
