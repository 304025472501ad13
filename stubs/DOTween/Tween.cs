// Stand-in for DOTween's tweens: Tween (timing, loops, ease, callbacks, control), Tweener, TweenerCore, Sequence.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        public object target, id;
        internal float duration, delay, delayLeft, elapsed; // elapsed: time played since the delay, all loops
        internal int loops = 1, doneLoops;
        internal LoopType loopType;
        internal Ease ease;
        internal bool autoKill = true, active = true, playing = true, backwards, started, completed;
        internal Sequence parent;
        internal TweenCallback onStart, onUpdate, onStepComplete, onComplete, onKill;

        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : duration * loops; } }

        // Reads the start values (once, when the tween first plays after its delay).
        internal abstract void Startup();
        // Shows the tween at eased ratio e of loop number `loop`.
        internal abstract void Apply(float e, int loop, bool fire);

        // Advances by one frame's time (DOTween's frame component calls it; a sequence moves its tweens with MoveTo).
        internal void Update(float dt)
        {
            // Time moves here by dt exactly as it is passed in, with no time-scale factor applied
            // inside this stub, whereas DOTween's own update also multiplies each tween's step by
            // that tween's timeScale.
            if (!playing) return;
            if (delayLeft > 0) { delayLeft -= dt; if (delayLeft > 0) return; dt = -delayLeft; delayLeft = 0; }
            MoveTo(elapsed + (backwards ? -dt : dt), true);
            if (backwards && elapsed <= 0) playing = false;
        }

        // Goes to time `to` (over all loops). With `fire`, raises the callbacks met on the way.
        internal void MoveTo(float to, bool fire)
        {
            if (!started) { started = true; Startup(); if (fire) onStart?.Invoke(); }
            float full = FullDuration;
            if (to > full - 1e-5f) to = full;
            if (to < 0) to = 0;
            elapsed = to;
            int loop = duration > 0 ? (int)Math.Min(to / duration, int.MaxValue) : (backwards ? 0 : Math.Max(loops, 1));
            int passed = loop - doneLoops;
            if (duration <= 0) Apply(Eases.Evaluate(ease, backwards ? 0 : 1), 0, fire);
            else
            {
                int l = loop; float t = to - loop * duration;
                if (loop > 0 && to >= full) { l--; t = duration; } // the end shows the last loop's end
                if (fire && doneLoops < l) Show(doneLoops, duration, true); // first finish the loop being left
                Show(l, t, fire);
            }
            doneLoops = loop;
            if (fire)
            {
                onUpdate?.Invoke();
                for (int i = 0; i < passed && active; i++) onStepComplete?.Invoke();
                if (!active) return; // killed by its own callback: it doesn't complete
            }
            if (to < full) completed = false;
            else if (!completed && !backwards)
            {
                completed = true;
                playing = false;
                if (fire) onComplete?.Invoke();
                if (autoKill && parent == null) Kill(false);
            }
        }

        void Show(int loop, float t, bool fire)
        {
            float r = t / duration;
            if (loopType == LoopType.Yoyo && loop % 2 == 1) r = 1 - r;
            Apply(Eases.Evaluate(ease, r), loop, fire);
        }

        internal virtual bool Kill(bool complete)
        {
            if (!active) return false;
            if (complete && Complete(true) && !active) return true;
            active = playing = false;
            onKill?.Invoke();
            return true;
        }

        internal bool Complete(bool withCallbacks)
        {
            if (!active || completed || loops < 0) return false;
            delayLeft = 0;
            backwards = false;
            MoveTo(FullDuration, withCallbacks);
            return true;
        }

        internal bool Play() { if (!active || playing || (completed && !backwards)) return false; return playing = true; }
        internal bool Pause() { if (!active || !playing) return false; playing = false; return true; }
        internal bool TogglePause() { if (!active) return false; playing = !playing; return true; }
        internal bool Flip() { if (!active) return false; backwards = !backwards; return true; }

        internal bool PlayForward()
        {
            if (!active || (!backwards && (playing || completed))) return false;
            backwards = false;
            return playing = true;
        }

        internal bool PlayBackwards()
        {
            if (!active || (backwards && playing) || elapsed <= 0) return false;
            backwards = true;
            return playing = true;
        }

        internal bool Restart(bool includeDelay)
        {
            if (!active) return false;
            backwards = false;
            delayLeft = includeDelay ? delay : 0;
            if (started) { ResetTime(); MoveTo(0, false); }
            return playing = true;
        }

        internal bool Rewind(bool includeDelay)
        {
            if (!active) return false;
            playing = backwards = false;
            delayLeft = includeDelay ? delay : 0;
            if (started) { ResetTime(); MoveTo(0, false); }
            return true;
        }

        internal bool SmoothRewind()
        {
            if (!active || !started || elapsed <= 0) return false;
            delayLeft = 0;
            backwards = true;
            return playing = true;
        }

        internal bool Goto(float to, bool andPlay)
        {
            if (!active) return false;
            delayLeft = 0;
            if (!started) MoveTo(0, false);
            MoveTo(to, false);
            if (active) playing = andPlay && !completed;
            return true;
        }

        internal virtual void ResetTime() { }
    }

    public abstract class Tweener : Tween
    {
        protected Tweener() { ease = DOTween.defaultEaseType; }
    }

    public sealed class Sequence : Tween
    {
        // One entry per nested tween (or callback) and the sequence time it starts at.
        readonly List<(float at, Tween tween, TweenCallback callback)> items = new List<(float, Tween, TweenCallback)>();
        float lastTime = -1, lastJoin;
        int lastLoop;

        internal Sequence() { ease = Ease.Linear; }

        internal Sequence Add(float at, Tween t, TweenCallback cb, bool join = false)
        {
            if (t != null)
            {
                DOTween.tweens.Remove(t);
                t.parent = this;
                t.playing = true;
                duration = Math.Max(duration, at + t.delay + (t.loops < 0 ? t.duration : t.FullDuration));
            }
            else duration = Math.Max(duration, at);
            items.Add((at, t, cb));
            if (!join) lastJoin = at;
            return this;
        }

        internal void Shift(float by)
        {
            for (int i = 0; i < items.Count; i++) items[i] = (items[i].at + by, items[i].tween, items[i].callback);
            duration += by;
            lastJoin += by;
        }

        internal float LastStart { get { return lastJoin; } }

        internal override void Startup() { }

        internal override void Apply(float e, int loop, bool fire)
        {
            float t = e * duration;
            if (loop != lastLoop) { lastLoop = loop; if (loopType != LoopType.Yoyo) lastTime = -1; }
            foreach (var (at, tween, cb) in items.ToArray())
            {
                if (!active) return;
                if (cb != null) { if (fire && lastTime < at && at <= t) cb(); continue; }
                float local = t - at - tween.delay;
                if (tween.active && (local >= 0 || tween.started)) tween.MoveTo(local, fire);
            }
            lastTime = t;
        }

        internal override void ResetTime() { lastTime = -1; lastLoop = 0; }

        internal override bool Kill(bool complete)
        {
            if (!base.Kill(complete)) return false;
            foreach (var it in items) it.tween?.Kill(false);
            return true;
        }
    }
}

namespace DG.Tweening.Core
{
    // The one tween of a value: reads the start with the getter, writes start..end through the setter.
    public class TweenerCore<T> : Tweener
    {
        public DOGetter<T> getter;
        public DOSetter<T> setter;
        public T startValue, endValue;
        internal Func<T, T, float, T> lerp; // unclamped: past 1 it goes on beyond the end (overshooting eases, incremental loops)
        internal object options;            // the path of a path tween

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp)
        {
            this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration; this.lerp = lerp;
        }

        internal override void Startup() { startValue = getter(); }

        internal override void Apply(float e, int loop, bool fire)
        {
            setter(lerp(startValue, endValue, loopType == LoopType.Incremental ? loop + e : e));
        }
    }
}
