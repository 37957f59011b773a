// Stand-in for DOTween (DG.Tweening): the tweens the game calls, run on game time by the
// engine stand-in's frame. A tween takes its start value when it starts, ends exactly on its
// end value, updates in creation order, and is dropped quietly when its target is destroyed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening
{
    using DG.Tweening.Core;

    public enum Ease { Linear, InOutSine, OutQuad, OutCubic, InQuart, OutQuart, OutBounce }

    public enum RotateMode { Fast, FastBeyond360, LocalAxisAdd }

    public class Tween
    {
        internal UnityEngine.Object target;
        internal float duration;
        internal float elapsed;
        internal Ease ease = Ease.OutQuad;
        internal Action begin;
        internal Action<float> apply;
        internal Action finish;
        bool started;

        /// <summary>Advances one frame; true when the tween is over.</summary>
        internal bool Tick(float dt)
        {
            if (target == null) return true;
            if (!started) { started = true; begin?.Invoke(); }
            elapsed += dt;
            if (elapsed >= duration - 1e-5f)
            {
                finish();
                return true;
            }
            apply(Eases.Evaluate(ease, elapsed / duration));
            return false;
        }
    }

    public class Tweener : Tween { }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            t.ease = ease;
            return t;
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            Engine.tweenTick += Update;
            Engine.resetting += tweens.Clear;
        }

        internal static Tweener Add(UnityEngine.Object target, float duration, Action begin, Action<float> apply, Action finish)
        {
            var t = new Tweener { target = target, duration = duration, begin = begin, apply = apply, finish = finish };
            tweens.Add(t);
            return t;
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.Tick(Time.deltaTime)) tweens.Remove(t);
            }
        }

        public static Tweener ToAlpha(DOGetter<Color> getter, DOSetter<Color> setter, float endValue, float duration)
        {
            float from = 0;
            return Add(TargetOf(setter), duration,
                () => from = getter().a,
                t => setter(WithAlpha(getter(), from + (endValue - from) * t)),
                () => setter(WithAlpha(getter(), endValue)));
        }

        static Color WithAlpha(Color c, float a) { c.a = a; return c; }

        /// <summary>The game object a setter's closure writes to, so the tween drops with it.</summary>
        static UnityEngine.Object TargetOf(Delegate setter)
        {
            var closure = setter.Target;
            if (closure == null) return new UnityEngine.Object();
            foreach (var f in closure.GetType().GetFields())
            {
                if (f.GetValue(closure) is UnityEngine.Object o) return o;
            }
            return new UnityEngine.Object();
        }
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration,
                () => from = target.localPosition,
                t => target.localPosition = from + (endValue - from) * t,
                () => target.localPosition = endValue);
        }

        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            // Moves the local position, unlike DOTween, whose DOMove moves the world position; the
            // two agree only for objects whose parents are not moved.
            return DOLocalMove(target, endValue, duration, snapping);
        }

        public static Tweener DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            // Rotates the local Euler angles, unlike DOTween, whose DORotate sets the world
            // rotation.
            return DOLocalRotate(target, endValue, duration, mode);
        }

        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            Vector3 from = Vector3.zero, by = Vector3.zero;
            return DOTween.Add(target, duration,
                () =>
                {
                    from = target.localEulerAngles;
                    by = mode == RotateMode.Fast ? new Vector3(Shortest(from.x, endValue.x), Shortest(from.y, endValue.y), Shortest(from.z, endValue.z))
                        : mode == RotateMode.FastBeyond360 ? endValue - from
                        : endValue;
                },
                t => target.localEulerAngles = from + by * t,
                () => target.localEulerAngles = from + by);
        }

        static float Shortest(float from, float to)
        {
            float d = (to - from) % 360f;
            if (d > 180f) d -= 360f;
            if (d < -180f) d += 360f;
            return d;
        }

        /// <summary>
        /// DOTween returns a Sequence here and snaps to whole numbers when snapping is true; this
        /// stub returns a Tweener, ignores snapping, and makes each jump a parabola of height
        /// jumpPower on local y.
        /// </summary>
        public static Tweener DOLocalJump(this Transform target, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            int jumps = Math.Max(1, numJumps);
            return DOTween.Add(target, duration,
                () => from = target.localPosition,
                t =>
                {
                    float phase = t * jumps % 1f;
                    target.localPosition = from + (endValue - from) * t + new Vector3(0, jumpPower * 4f * phase * (1f - phase), 0);
                },
                () => target.localPosition = endValue).SetEase(Ease.Linear);
        }

        /// <summary>
        /// Elasticity is ignored here, while DOTween uses it to set how far the punch swings back
        /// past the start.
        /// </summary>
        public static Tweener DOPunchRotation(this Transform target, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f)
        {
            Vector3 from = Vector3.zero;
            return DOTween.Add(target, duration,
                () => from = target.localEulerAngles,
                t => target.localEulerAngles = from + punch * (float)((1 - t) * Math.Sin(t * vibrato * Math.PI)),
                () => target.localEulerAngles = from).SetEase(Ease.Linear);
        }

        public static Tweener DOFade(this CanvasGroup target, float endValue, float duration)
        {
            float from = 0;
            return DOTween.Add(target, duration,
                () => from = target.alpha,
                t => target.alpha = from + (endValue - from) * t,
                () => target.alpha = endValue);
        }
    }

    static class Eases
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1f);
                case Ease.OutCubic: return 1 - (1 - t) * (1 - t) * (1 - t);
                case Ease.InQuart: return t * t * t * t;
                case Ease.OutQuart: return 1 - (1 - t) * (1 - t) * (1 - t) * (1 - t);
                case Ease.OutBounce: return Bounce(t);
                default: return 1 - (1 - t) * (1 - t);
            }
        }

        static float Bounce(float t)
        {
            const float n = 7.5625f, d = 2.75f;
            if (t < 1 / d) return n * t * t;
            if (t < 2 / d) { t -= 1.5f / d; return n * t * t + 0.75f; }
            if (t < 2.5 / d) { t -= 2.25f / d; return n * t * t + 0.9375f; }
            t -= 2.625f / d;
            return n * t * t + 0.984375f;
        }
    }
}
