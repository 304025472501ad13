// Stand-in for DOTween's TweenSettingsExtensions (settings, callbacks, sequence building) and TweenExtensions (control).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = t.delayLeft = delay; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetTarget<T>(this T t, object target) where T : Tween { t.target = target; return t; }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnStepComplete<T>(this T t, TweenCallback action) where T : Tween { t.onStepComplete = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween { t.onKill = action; return t; }

        // On a path tween: the target turns so its forwardDirection (default: its z axis) faces the
        // point lookAhead (a fraction of the path) further on. Other tweens ignore it.
        public static TweenerCore<Vector3> SetLookAt(this TweenerCore<Vector3> t, float lookAhead, Vector3? forwardDirection = null)
        {
            // Unlike DOTween's SetLookAt, this takes no up vector. Look builds a fresh shortest
            // turn from forward to the way ahead, so the target's roll about its path is not held
            // to an up axis.
            if (t.options is PathOptions p) { p.lookAt = true; p.lookAhead = lookAhead; p.forward = forwardDirection ?? Vector3.forward; }
            return t;
        }

        public static Sequence Append(this Sequence s, Tween t) { return s.Add(s.duration, t, null); }
        public static Sequence Join(this Sequence s, Tween t) { return s.Add(s.LastStart, t, null, true); }
        public static Sequence Insert(this Sequence s, float atPosition, Tween t) { return s.Add(atPosition, t, null); }
        public static Sequence Prepend(this Sequence s, Tween t) { s.Shift(t.delay + t.FullDuration); return s.Add(0, t, null); }
        public static Sequence AppendInterval(this Sequence s, float interval) { s.duration += interval; return s; }
        public static Sequence PrependInterval(this Sequence s, float interval) { s.Shift(interval); return s; }
        public static Sequence AppendCallback(this Sequence s, TweenCallback callback) { return s.Add(s.duration, null, callback); }
        public static Sequence InsertCallback(this Sequence s, float atPosition, TweenCallback callback) { return s.Add(atPosition, null, callback); }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween { t.Play(); return t; }
        public static T Pause<T>(this T t) where T : Tween { t.Pause(); return t; }
        public static void Kill(this Tween t, bool complete = false) { t.Kill(complete); }
        public static void Complete(this Tween t, bool withCallbacks = false) { t.Complete(withCallbacks); }
        public static void TogglePause(this Tween t) { t.TogglePause(); }
        public static void Flip(this Tween t) { t.Flip(); }
        public static void PlayForward(this Tween t) { t.PlayForward(); }
        public static void PlayBackwards(this Tween t) { t.PlayBackwards(); }
        public static void Restart(this Tween t, bool includeDelay = true) { t.Restart(includeDelay); }
        public static void Rewind(this Tween t, bool includeDelay = true) { t.Rewind(includeDelay); }
        public static void SmoothRewind(this Tween t) { t.SmoothRewind(); }
        public static void Goto(this Tween t, float to, bool andPlay = false) { t.Goto(to, andPlay); }
        public static bool IsActive(this Tween t) { return t.active; }
        public static bool IsPlaying(this Tween t) { return t.active && t.playing; }
        public static bool IsComplete(this Tween t) { return t.completed; }
    }
}
