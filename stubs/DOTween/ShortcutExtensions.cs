// Stand-in for DOTween's ShortcutExtensions: tweens of engine components, each a thin layer over DOTween.To.
using System;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using Random = UnityEngine.Random;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        // ---- helpers ----
        static TweenerCore<T> Do<T>(object target, DOGetter<T> get, DOSetter<T> set, T end, float d) { return DOTween.To(get, set, end, d).SetTarget(target); }
        static float Snap(float v, bool snap) { return snap ? Mathf.Round(v) : v; }
        static Vector3 Snap(Vector3 v, bool snap) { return snap ? new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)) : v; }
        static float Axis(Vector3 v, int a) { return a == 0 ? v.x : a == 1 ? v.y : v.z; }
        static Vector3 WithAxis(Vector3 v, int a, float x) { if (a == 0) v.x = x; else if (a == 1) v.y = x; else v.z = x; return v; }

        static TweenerCore<Vector3> Move(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float d, bool snap) { return Do(target, () => get(), v => set(Snap(v, snap)), end, d); }
        static TweenerCore<float> MoveAxis(object target, Func<Vector3> get, Action<Vector3> set, int a, float end, float d, bool snap) { return Do(target, () => Axis(get(), a), x => set(WithAxis(get(), a, Snap(x, snap))), end, d); }

        static Tweener Rotate(object target, Func<Quaternion> get, Action<Quaternion> set, Vector3 end, float d, RotateMode mode)
        {
            if (mode == RotateMode.Fast) return Do(target, () => get(), q => set(q), Quaternion.Euler(end), d);
            if (mode == RotateMode.FastBeyond360) return Do(target, () => get().eulerAngles, v => set(Quaternion.Euler(v)), end, d);
            Quaternion q0 = Quaternion.identity; // the rotation at the start; the tweened angles are added to it
            return Do(target, () => { q0 = get(); return Vector3.zero; }, v => set(mode == RotateMode.LocalAxisAdd ? q0 * Quaternion.Euler(v) : Quaternion.Euler(v) * q0), end, d);
        }

        static TweenerCore<Quaternion> LookAt(object target, Func<Vector3> pos, Func<Quaternion> get, Action<Quaternion> set, Vector3 towards, float d, AxisConstraint axis, Vector3? up)
        {
            TweenerCore<Quaternion> tw = null;
            tw = Do(target, () =>
            {
                Quaternion q = get();
                Vector3 s = q.eulerAngles, e = Quaternion.LookRotation(towards - pos(), up ?? Vector3.up).eulerAngles;
                if (axis == AxisConstraint.X) e = new Vector3(e.x, s.y, s.z);
                else if (axis == AxisConstraint.Y) e = new Vector3(s.x, e.y, s.z);
                else if (axis == AxisConstraint.Z) e = new Vector3(s.x, s.y, e.z);
                tw.endValue = Quaternion.Euler(e);
                return q;
            }, q => set(q), Quaternion.identity, d);
            return tw;
        }

        // Adds the change of each frame to the value, so several blendable tweens of one value add up.
        static TweenerCore<Vector3> Blend(object target, Action<Vector3> add, Vector3 by, float d, bool snap = false)
        {
            Vector3 last = Vector3.zero;
            return Do(target, () => last = Vector3.zero, v => { v = Snap(v, snap); add(v - last); last = v; }, by, d);
        }

        static TweenerCore<Color> BlendColor(object target, Func<Color> get, Action<Color> set, Color end, float d)
        {
            Color last = default(Color);
            TweenerCore<Color> tw = null;
            tw = Do(target, () => { tw.endValue = end - get(); return last = default(Color); }, c => { set(get() + c - last); last = c; }, end, d);
            return tw;
        }

        static Quaternion Turn(Quaternion q, Vector3 by, RotateMode mode) { return mode == RotateMode.LocalAxisAdd ? q * Quaternion.Euler(by) : Quaternion.Euler(by) * q; }

        static Sequence Jump(object target, Func<Vector3> get, Action<Vector3> set, Vector3 end, float power, int jumps, float d, bool snap)
        {
            Vector3 s = Vector3.zero;
            int n = Math.Max(1, jumps);
            var arc = DOTween.To(() => { s = get(); return 0f; }, f =>
            {
                float j = f * n % 1f; // each jump is a parabola of height `power` over a straight line to the end
                Vector3 p = s + (end - s) * f;
                p.y += power * 4 * j * (1 - j);
                set(Snap(p, snap));
            }, 1f, d).SetEase(Ease.Linear);
            return DOTween.Sequence().Append(arc).SetTarget(target);
        }

        // Shakes away from the start and back, weaker each time; `f` on the tween runs 0..1.
        static float PunchCurve(float f, int vibrato, float elasticity)
        {
            float s = Mathf.Sin(f * Math.Max(1, vibrato) * Mathf.PI);
            return (1 - f) * (s < 0 ? s * elasticity : s);
        }

        static TweenerCore<float> Punch(object target, Func<Vector3> get, Action<Vector3> set, Vector3 punch, float d, int vibrato, float elasticity)
        {
            Vector3 s = Vector3.zero;
            return Do(target, () => { s = get(); return 0f; }, f => set(s + punch * PunchCurve(f, vibrato, elasticity)), 1f, d).SetEase(Ease.Linear);
        }

        // Random offsets (about `vibrato` a second, each turned back by up to `randomness` degrees) that fade to zero.
        static TweenerCore<float> Shake(object target, Func<Vector3> get, Action<Vector3> set, float d, Vector3 strength, int vibrato, float randomness)
        {
            int n = Math.Max(2, (int)(vibrato * d));
            var pts = new Vector3[n + 1];
            Vector3 dir = new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), Random.Range(-1f, 1f)).normalized;
            if (dir == Vector3.zero) dir = Vector3.up;
            for (int k = 1; k < n; k++)
            {
                dir = Quaternion.Euler(Random.Range(-randomness, randomness), Random.Range(-randomness, randomness), Random.Range(-randomness, randomness)) * -dir;
                pts[k] = Vector3.Scale(dir, strength) * (1 - (float)k / n);
            }
            Vector3 s = Vector3.zero;
            return Do(target, () => { s = get(); return 0f; }, f =>
            {
                float x = Mathf.Clamp01(f) * n;
                int i = Math.Min((int)x, n - 1);
                set(s + pts[i] + (pts[i + 1] - pts[i]) * (x - i));
            }, 1f, d).SetEase(Ease.Linear);
        }

        static TweenerCore<Vector3> Path(Transform t, bool local, Vector3[] path, float d, PathType type, PathMode mode, int resolution)
        {
            var o = new PathOptions { type = type, mode = mode, resolution = resolution, waypoints = path };
            float pct = 0;
            var tw = Do(t, () => { Vector3 p = local ? t.localPosition : t.position; o.Build(p); return p; }, v =>
            {
                if (local) t.localPosition = v; else t.position = v;
                Quaternion? q = o.Look(pct);
                if (q.HasValue) { if (local) t.localRotation = q.Value; else t.rotation = q.Value; }
            }, path != null && path.Length > 0 ? path[path.Length - 1] : Vector3.zero, d);
            tw.lerp = (s, e, f) => o.At(pct = f);
            tw.options = o;
            return tw;
        }

        // ---- Transform ----
        public static TweenerCore<Vector3> DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Move(t, () => t.position, v => t.position = v, endValue, duration, snapping); }
        public static TweenerCore<float> DOMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.position, v => t.position = v, 0, endValue, duration, snapping); }
        public static TweenerCore<float> DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.position, v => t.position = v, 1, endValue, duration, snapping); }
        public static TweenerCore<float> DOMoveZ(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.position, v => t.position = v, 2, endValue, duration, snapping); }
        public static TweenerCore<Vector3> DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return Move(t, () => t.localPosition, v => t.localPosition = v, endValue, duration, snapping); }
        public static TweenerCore<float> DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.localPosition, v => t.localPosition = v, 0, endValue, duration, snapping); }
        public static TweenerCore<float> DOLocalMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.localPosition, v => t.localPosition = v, 1, endValue, duration, snapping); }
        public static TweenerCore<float> DOLocalMoveZ(this Transform t, float endValue, float duration, bool snapping = false) { return MoveAxis(t, () => t.localPosition, v => t.localPosition = v, 2, endValue, duration, snapping); }
        public static Sequence DOJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) { return Jump(t, () => t.position, v => t.position = v, endValue, jumpPower, numJumps, duration, snapping); }
        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) { return Jump(t, () => t.localPosition, v => t.localPosition = v, endValue, jumpPower, numJumps, duration, snapping); }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rotate(t, () => t.rotation, q => t.rotation = q, endValue, duration, mode); }
        public static Tweener DOLocalRotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rotate(t, () => t.localRotation, q => t.localRotation = q, endValue, duration, mode); }
        public static TweenerCore<Quaternion> DORotateQuaternion(this Transform t, Quaternion endValue, float duration) { return Do(t, () => t.rotation, q => t.rotation = q, endValue, duration); }
        public static TweenerCore<Quaternion> DOLocalRotateQuaternion(this Transform t, Quaternion endValue, float duration) { return Do(t, () => t.localRotation, q => t.localRotation = q, endValue, duration); }
        public static TweenerCore<Quaternion> DOLookAt(this Transform t, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null) { return LookAt(t, () => t.position, () => t.rotation, q => t.rotation = q, towards, duration, axisConstraint, up); }
        public static TweenerCore<Vector3> DOScale(this Transform t, Vector3 endValue, float duration) { return Do(t, () => t.localScale, v => t.localScale = v, endValue, duration); }
        public static TweenerCore<Vector3> DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
        public static TweenerCore<float> DOScaleX(this Transform t, float endValue, float duration) { return MoveAxis(t, () => t.localScale, v => t.localScale = v, 0, endValue, duration, false); }
        public static TweenerCore<float> DOScaleY(this Transform t, float endValue, float duration) { return MoveAxis(t, () => t.localScale, v => t.localScale = v, 1, endValue, duration, false); }
        public static TweenerCore<float> DOScaleZ(this Transform t, float endValue, float duration) { return MoveAxis(t, () => t.localScale, v => t.localScale = v, 2, endValue, duration, false); }
        public static TweenerCore<float> DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1, bool snapping = false) { return Punch(t, () => t.localPosition, v => t.localPosition = Snap(v, snapping), punch, duration, vibrato, elasticity); }
        public static TweenerCore<float> DOPunchRotation(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) { return Punch(t, () => t.localEulerAngles, v => t.localRotation = Quaternion.Euler(v), punch, duration, vibrato, elasticity); }
        public static TweenerCore<float> DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1) { return Punch(t, () => t.localScale, v => t.localScale = v, punch, duration, vibrato, elasticity); }
        public static TweenerCore<float> DOShakePosition(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90, bool snapping = false) { return Shake(t, () => t.localPosition, v => t.localPosition = Snap(v, snapping), duration, strength, vibrato, randomness); }
        public static TweenerCore<float> DOShakeRotation(this Transform t, float duration, float strength = 90, int vibrato = 10, float randomness = 90) { return t.DOShakeRotation(duration, new Vector3(strength, strength, strength), vibrato, randomness); }
        public static TweenerCore<float> DOShakeRotation(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) { return Shake(t, () => t.localEulerAngles, v => t.localRotation = Quaternion.Euler(v), duration, strength, vibrato, randomness); }
        public static TweenerCore<float> DOShakeScale(this Transform t, float duration, float strength = 1, int vibrato = 10, float randomness = 90) { return t.DOShakeScale(duration, new Vector3(strength, strength, strength), vibrato, randomness); }
        public static TweenerCore<float> DOShakeScale(this Transform t, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) { return Shake(t, () => t.localScale, v => t.localScale = v, duration, strength, vibrato, randomness); }
        public static TweenerCore<Vector3> DOBlendableMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false) { return Blend(t, v => t.position += v, byValue, duration, snapping); }
        public static TweenerCore<Vector3> DOBlendableLocalMoveBy(this Transform t, Vector3 byValue, float duration, bool snapping = false) { return Blend(t, v => t.localPosition += v, byValue, duration, snapping); }
        public static TweenerCore<Vector3> DOBlendableRotateBy(this Transform t, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast) { return Blend(t, v => t.rotation = Turn(t.rotation, v, mode), byValue, duration); }
        public static TweenerCore<Vector3> DOBlendableLocalRotateBy(this Transform t, Vector3 byValue, float duration, RotateMode mode = RotateMode.Fast) { return Blend(t, v => t.localRotation = Turn(t.localRotation, v, mode), byValue, duration); }
        public static TweenerCore<Vector3> DOBlendableScaleBy(this Transform t, Vector3 byValue, float duration) { return Blend(t, v => t.localScale += v, byValue, duration); }
        // gizmoColor colours the path in the editor only.
        public static TweenerCore<Vector3> DOPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) { return Path(t, false, path, duration, pathType, pathMode, resolution); }
        /// <summary>
        /// In this stub DOPath and DOLocalPath pass gizmoColor nowhere, so no path is drawn in the
        /// editor, unlike DOTween, which draws the path in that colour while the tween runs.
        /// </summary>
        public static TweenerCore<Vector3> DOLocalPath(this Transform t, Vector3[] path, float duration, PathType pathType = PathType.Linear, PathMode pathMode = PathMode.Full3D, int resolution = 10, Color? gizmoColor = null) { return Path(t, true, path, duration, pathType, pathMode, resolution); }

        // ---- Rigidbody ----
        public static TweenerCore<Vector3> DOMove(this Rigidbody r, Vector3 endValue, float duration, bool snapping = false) { return Move(r, () => r.position, v => r.position = v, endValue, duration, snapping); }
        /// <summary>
        /// The Rigidbody tweens in this stub assign position and rotation directly, unlike
        /// DOTween's, which move the body through MovePosition and MoveRotation.
        /// </summary>
        public static TweenerCore<float> DOMoveX(this Rigidbody r, float endValue, float duration, bool snapping = false) { return MoveAxis(r, () => r.position, v => r.position = v, 0, endValue, duration, snapping); }
        public static TweenerCore<float> DOMoveY(this Rigidbody r, float endValue, float duration, bool snapping = false) { return MoveAxis(r, () => r.position, v => r.position = v, 1, endValue, duration, snapping); }
        public static TweenerCore<float> DOMoveZ(this Rigidbody r, float endValue, float duration, bool snapping = false) { return MoveAxis(r, () => r.position, v => r.position = v, 2, endValue, duration, snapping); }
        public static Sequence DOJump(this Rigidbody r, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false) { return Jump(r, () => r.position, v => r.position = v, endValue, jumpPower, numJumps, duration, snapping); }
        public static Tweener DORotate(this Rigidbody r, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return Rotate(r, () => r.rotation, q => r.rotation = q, endValue, duration, mode); }
        public static TweenerCore<Quaternion> DOLookAt(this Rigidbody r, Vector3 towards, float duration, AxisConstraint axisConstraint = AxisConstraint.None, Vector3? up = null) { return LookAt(r, () => r.position, () => r.rotation, q => r.rotation = q, towards, duration, axisConstraint, up); }

        // ---- Camera ----
        public static TweenerCore<float> DOAspect(this Camera c, float endValue, float duration) { return Do(c, () => c.aspect, x => c.aspect = x, endValue, duration); }
        public static TweenerCore<Color> DOColor(this Camera c, Color endValue, float duration) { return Do(c, () => c.backgroundColor, x => c.backgroundColor = x, endValue, duration); }
        public static TweenerCore<float> DOFieldOfView(this Camera c, float endValue, float duration) { return Do(c, () => c.fieldOfView, x => c.fieldOfView = x, endValue, duration); }
        public static TweenerCore<float> DONearClipPlane(this Camera c, float endValue, float duration) { return Do(c, () => c.nearClipPlane, x => c.nearClipPlane = x, endValue, duration); }
        public static TweenerCore<float> DOOrthoSize(this Camera c, float endValue, float duration) { return Do(c, () => c.orthographicSize, x => c.orthographicSize = x, endValue, duration); }
        public static TweenerCore<Rect> DOPixelRect(this Camera c, Rect endValue, float duration) { return Do(c, () => c.pixelRect, x => c.pixelRect = x, endValue, duration); }
        public static TweenerCore<Rect> DORect(this Camera c, Rect endValue, float duration) { return Do(c, () => c.rect, x => c.rect = x, endValue, duration); }
        public static TweenerCore<float> DOShakeRotation(this Camera c, float duration, float strength = 90, int vibrato = 10, float randomness = 90) { return c.DOShakeRotation(duration, new Vector3(strength, strength, strength), vibrato, randomness); }
        public static TweenerCore<float> DOShakeRotation(this Camera c, float duration, Vector3 strength, int vibrato = 10, float randomness = 90) { return Shake(c, () => c.transform.localEulerAngles, v => c.transform.localRotation = Quaternion.Euler(v), duration, strength, vibrato, randomness); }

        // ---- Light ----
        public static TweenerCore<Color> DOColor(this Light l, Color endValue, float duration) { return Do(l, () => l.color, x => l.color = x, endValue, duration); }
        public static TweenerCore<Color> DOBlendableColor(this Light l, Color endValue, float duration) { return BlendColor(l, () => l.color, x => l.color = x, endValue, duration); }
        public static TweenerCore<float> DOIntensity(this Light l, float endValue, float duration) { return Do(l, () => l.intensity, x => l.intensity = x, endValue, duration); }
        public static TweenerCore<float> DOShadowStrength(this Light l, float endValue, float duration) { return Do(l, () => l.shadowStrength, x => l.shadowStrength = x, endValue, duration); }

        // ---- Material ----
        static TweenerCore<float> Fade(Material m, Func<Color> get, Action<Color> set, float end, float d) { return Do(m, () => get().a, a => { Color c = get(); c.a = a; set(c); }, end, d); }
        public static TweenerCore<Color> DOColor(this Material m, Color endValue, float duration) { return Do(m, () => m.color, x => m.color = x, endValue, duration); }
        public static TweenerCore<Color> DOColor(this Material m, Color endValue, string property, float duration) { return Do(m, () => m.GetColor(property), x => m.SetColor(property, x), endValue, duration); }
        public static TweenerCore<Color> DOBlendableColor(this Material m, Color endValue, float duration) { return BlendColor(m, () => m.color, x => m.color = x, endValue, duration); }
        public static TweenerCore<Color> DOBlendableColor(this Material m, Color endValue, string property, float duration) { return BlendColor(m, () => m.GetColor(property), x => m.SetColor(property, x), endValue, duration); }
        public static TweenerCore<float> DOFade(this Material m, float endValue, float duration) { return Fade(m, () => m.color, x => m.color = x, endValue, duration); }
        public static TweenerCore<float> DOFade(this Material m, float endValue, string property, float duration) { return Fade(m, () => m.GetColor(property), x => m.SetColor(property, x), endValue, duration); }
        public static TweenerCore<float> DOFloat(this Material m, float endValue, string property, float duration) { return Do(m, () => m.GetFloat(property), x => m.SetFloat(property, x), endValue, duration); }
        public static TweenerCore<Vector2> DOOffset(this Material m, Vector2 endValue, float duration) { return Do(m, () => m.mainTextureOffset, x => m.mainTextureOffset = x, endValue, duration); }
        public static TweenerCore<Vector2> DOOffset(this Material m, Vector2 endValue, string property, float duration) { return Do(m, () => m.GetTextureOffset(property), x => m.SetTextureOffset(property, x), endValue, duration); }
        public static TweenerCore<Vector2> DOTiling(this Material m, Vector2 endValue, float duration) { return Do(m, () => m.mainTextureScale, x => m.mainTextureScale = x, endValue, duration); }
        public static TweenerCore<Vector2> DOTiling(this Material m, Vector2 endValue, string property, float duration) { return Do(m, () => m.GetTextureScale(property), x => m.SetTextureScale(property, x), endValue, duration); }
        public static TweenerCore<Vector4> DOVector(this Material m, Vector4 endValue, string property, float duration) { return Do(m, () => m.GetVector(property), x => m.SetVector(property, x), endValue, duration); }

        // ---- AudioSource, LineRenderer, TrailRenderer ----
        public static TweenerCore<float> DOFade(this AudioSource a, float endValue, float duration) { return Do(a, () => a.volume, x => a.volume = x, endValue, duration); }
        public static TweenerCore<float> DOPitch(this AudioSource a, float endValue, float duration) { return Do(a, () => a.pitch, x => a.pitch = x, endValue, duration); }
        public static TweenerCore<Color2> DOColor(this LineRenderer l, Color2 startValue, Color2 endValue, float duration) { return Do(l, () => startValue, c => { l.startColor = c.ca; l.endColor = c.cb; }, endValue, duration); }
        public static TweenerCore<Vector2> DOResize(this TrailRenderer t, float toStartWidth, float toEndWidth, float duration) { return Do(t, () => new Vector2(t.startWidth, t.endWidth), v => { t.startWidth = v.x; t.endWidth = v.y; }, new Vector2(toStartWidth, toEndWidth), duration); }
        public static TweenerCore<float> DOTime(this TrailRenderer t, float endValue, float duration) { return Do(t, () => t.time, x => t.time = x, endValue, duration); }

        // ---- control of the tweens whose target is this component / material; each returns how many it changed ----
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Component target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
        public static int DOPause(this Component target) { return DOTween.Pause(target); }
        public static int DOPlay(this Component target) { return DOTween.Play(target); }
        public static int DOTogglePause(this Component target) { return DOTween.TogglePause(target); }
        public static int DOFlip(this Component target) { return DOTween.Flip(target); }
        public static int DOPlayForward(this Component target) { return DOTween.PlayForward(target); }
        public static int DOPlayBackwards(this Component target) { return DOTween.PlayBackwards(target); }
        public static int DORestart(this Component target, bool includeDelay = true) { return DOTween.Restart(target, includeDelay); }
        public static int DORewind(this Component target, bool includeDelay = true) { return DOTween.Rewind(target, includeDelay); }
        public static int DOSmoothRewind(this Component target) { return DOTween.SmoothRewind(target); }
        public static int DOGoto(this Component target, float to, bool andPlay = false) { return DOTween.Goto(target, to, andPlay); }
        public static int DOKill(this Material target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DOComplete(this Material target, bool withCallbacks = false) { return DOTween.Complete(target, withCallbacks); }
        public static int DOPause(this Material target) { return DOTween.Pause(target); }
        public static int DOPlay(this Material target) { return DOTween.Play(target); }
        public static int DOTogglePause(this Material target) { return DOTween.TogglePause(target); }
        public static int DOFlip(this Material target) { return DOTween.Flip(target); }
        public static int DOPlayForward(this Material target) { return DOTween.PlayForward(target); }
        public static int DOPlayBackwards(this Material target) { return DOTween.PlayBackwards(target); }
        public static int DORestart(this Material target, bool includeDelay = true) { return DOTween.Restart(target, includeDelay); }
        public static int DORewind(this Material target, bool includeDelay = true) { return DOTween.Rewind(target, includeDelay); }
        public static int DOSmoothRewind(this Material target) { return DOTween.SmoothRewind(target); }
        public static int DOGoto(this Material target, float to, bool andPlay = false) { return DOTween.Goto(target, to, andPlay); }
    }
}
