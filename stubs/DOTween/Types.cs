// Stand-in for DOTween's enums, delegates, Color2 and ease curves.
using System;
using UnityEngine;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);
    public delegate float EaseFunction(float time, float duration, float overshootOrAmplitude, float period);

    // After Unset and Linear the curves come in threes: In, Out, InOut of one family.
    public enum Ease
    {
        Unset, Linear,
        InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic,
        InQuart, OutQuart, InOutQuart, InQuint, OutQuint, InOutQuint, InExpo, OutExpo, InOutExpo,
        InCirc, OutCirc, InOutCirc, InElastic, OutElastic, InOutElastic, InBack, OutBack, InOutBack,
        InBounce, OutBounce, InOutBounce
    }

    public enum LoopType { Restart, Yoyo, Incremental }

    // Fast: shortest way to the end rotation; FastBeyond360: the Euler angles as given, whole turns
    // included; WorldAxisAdd / LocalAxisAdd: the value is added to the start rotation about world / local axes.
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public enum PathType { Linear, CatmullRom }

    // Ignore: a look-at never turns the target; Full3D: it turns it in 3D.
    public enum PathMode { Ignore, Full3D }

    // A look-at limited to one axis turns the target about that axis only.
    public enum AxisConstraint { None, X, Y, Z }

    // A pair of colours (a line's start and end colours) tweened together.
    public struct Color2
    {
        public Color ca, cb;
        public Color2(Color ca, Color cb) { this.ca = ca; this.cb = cb; }
    }

    internal static class Eases
    {
        // Maps the elapsed ratio r (0..1) of a loop to the eased ratio.
        internal static float Evaluate(Ease ease, float r)
        {
            if (ease <= Ease.Linear) return ease == Ease.Unset ? Evaluate(DOTween.defaultEaseType, r) : r;
            int family = (ease - Ease.InSine) / 3, kind = (ease - Ease.InSine) % 3;
            if (kind == 0) return In(family, r);
            if (kind == 1) return 1 - In(family, 1 - r);
            return r < 0.5f ? In(family, r * 2) / 2 : 1 - In(family, 2 - r * 2) / 2;
        }

        static float In(int family, float t)
        {
            switch (family)
            {
                case 0: return 1 - MathF.Cos(t * MathF.PI / 2);
                case 1: return t * t;
                case 2: return t * t * t;
                case 3: return t * t * t * t;
                case 4: return t * t * t * t * t;
                case 5: return t <= 0 ? 0 : MathF.Pow(2, 10 * (t - 1));
                case 6: return 1 - MathF.Sqrt(Math.Max(0, 1 - t * t));
                case 7: // elastic: period 0.3, a growing sine that lands on 1
                    if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                    return -MathF.Pow(2, 10 * (t - 1)) * MathF.Sin((t - 1.075f) * 2 * MathF.PI / 0.3f);
                case 8: const float s = 1.70158f; return t * t * ((s + 1) * t - s); // back: dips below 0 first
                default: return 1 - OutBounce(1 - t);
            }
        }

        static float OutBounce(float t)
        {
            if (t < 1 / 2.75f) return 7.5625f * t * t;
            if (t < 2 / 2.75f) { t -= 1.5f / 2.75f; return 7.5625f * t * t + 0.75f; }
            if (t < 2.5f / 2.75f) { t -= 2.25f / 2.75f; return 7.5625f * t * t + 0.9375f; }
            t -= 2.625f / 2.75f; return 7.5625f * t * t + 0.984375f;
        }
    }
}

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}
