// Stand-in for DOTween (DG.Tweening): real tweens stepped by the engine's frame loop through DOTween.ManualUpdate.
using System;
using System.Collections.Generic;
using DG.Tweening.Core;
using UnityEngine;

namespace DG.Tweening.Core
{
    public delegate T DOGetter<out T>();
    public delegate void DOSetter<in T>(T pNewValue);
}

namespace DG.Tweening.Plugins.Options
{
    internal struct NoOptions { }
}

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, OutExpo, InBack, OutBack, OutElastic }
    public enum LoopType { Restart, Yoyo }
    public enum RotateMode { Fast, LocalAxisAdd }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        public TweenCallback onStepComplete;
        internal object target;
        internal float duration, delay, waited;
        internal double elapsed;
        internal int loops = 1, doneLoops;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool relative, unscaled, started, killed, sequenced;

        const double Eps = 1e-4;

        internal bool Dead => killed || (target is UnityEngine.Object o && o == null);
        internal double FullTime => loops < 0 ? double.PositiveInfinity : (double)duration * loops;

        internal virtual void Startup() { }
        internal abstract void Apply(int loop, float pos);
        internal virtual void Relativize() { }
        internal virtual void DoFrom() { }
        internal virtual void Unapply() { }

        internal void Goto(double time)
        {
            int loop = 0;
            float pos = duration;
            if (time >= FullTime - Eps) loop = Math.Max(loops - 1, 0);
            else if (duration > 0) { loop = (int)((time + Eps) / duration); pos = (float)Math.Max(0, time - (double)loop * duration); }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) pos = duration - pos;
            Apply(loop, pos);
        }

        internal void Step(float dt)
        {
            if (Dead) { killed = true; return; }
            if (waited < delay - Eps)
            {
                waited += dt;
                if (waited < delay - Eps) return;
                dt = Math.Max(0, waited - delay);
            }
            if (!started) { started = true; Startup(); }
            elapsed += dt;
            Advance();
        }

        void Advance()
        {
            bool done = elapsed >= FullTime - Eps;
            if (done) elapsed = FullTime;
            Goto(elapsed);
            int n = done ? loops : duration > 0 ? (int)((elapsed + Eps) / duration) : doneLoops + 1;
            while (doneLoops < n && !killed) { doneLoops++; onStepComplete?.Invoke(); }
            if (done && !killed) { killed = true; onComplete?.Invoke(); }
        }

        internal void DoKill(bool complete)
        {
            if (killed) return;
            if (complete && loops >= 0 && !Dead)
            {
                if (!started) { started = true; Startup(); }
                elapsed = FullTime;
                Advance();
            }
            killed = true;
        }
    }

    public abstract class Tweener : Tween { }

    internal sealed class TweenerCore<T> : Tweener
    {
        readonly DOGetter<T> getter;
        readonly DOSetter<T> setter;
        readonly Func<T, T, float, T> lerp;
        readonly Func<T, T, T> add;
        readonly T endArg;
        T start, end;
        bool from;

        internal TweenerCore(DOGetter<T> getter, DOSetter<T> setter, T endValue, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            this.getter = getter; this.setter = setter; this.lerp = lerp; this.add = add;
            endArg = end = endValue;
        }

        internal override void Startup()
        {
            if (from) return;
            start = getter();
            end = relative ? add(start, endArg) : endArg;
        }

        internal override void Apply(int loop, float pos)
        {
            float t = duration > 0 ? Eases.Eval(ease, pos / duration) : 1f;
            setter(lerp(start, end, t));
        }

        internal override void Relativize()
        {
            if (from) start = add(end, endArg);
            else if (started) end = add(start, endArg);
            else return;
            Refresh();
        }

        internal override void DoFrom()
        {
            T cur = started ? start : getter();
            start = relative ? add(cur, endArg) : endArg;
            end = cur;
            from = true;
            Refresh();
        }

        // SetDelay on a zero-duration tween already applied at creation: undo it and wait.
        internal override void Unapply()
        {
            if (!started || elapsed > 0) return;
            setter(start);
            started = false;
        }

        void Refresh()
        {
            if (started) Goto(elapsed);
            else setter(start);
        }
    }

    public sealed class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> items = new List<KeyValuePair<float, Tween>>();

        internal Sequence() { ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            t.sequenced = true;
            if (t.loops < 0) t.loops = 1;
            items.Add(new KeyValuePair<float, Tween>(duration + t.delay, t));
            duration += t.delay + (float)t.FullTime;
            return this;
        }

        public Sequence AppendInterval(float interval)
        {
            duration += interval;
            return this;
        }

        internal override void Apply(int loop, float pos)
        {
            foreach (var (at, t) in items)
            {
                if (t.Dead) continue;
                if (!t.started)
                {
                    if (pos < at) continue;
                    t.started = true;
                    t.Startup();
                }
                t.Goto(Math.Clamp(pos - at, 0, t.FullTime));
            }
        }
    }

    static class Eases
    {
        const float C1 = 1.70158f, C3 = C1 + 1f, PI = (float)Math.PI;

        internal static float Eval(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - MathF.Cos(t * PI / 2f);
                case Ease.OutSine: return MathF.Sin(t * PI / 2f);
                case Ease.InOutSine: return -(MathF.Cos(PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.OutQuad: return 1f - (1f - t) * (1f - t);
                case Ease.OutExpo: return t >= 1f ? 1f : 1f - MathF.Pow(2f, -10f * t);
                case Ease.InBack: return C3 * t * t * t - C1 * t * t;
                case Ease.OutBack: return 1f + C3 * MathF.Pow(t - 1f, 3f) + C1 * MathF.Pow(t - 1f, 2f);
                case Ease.OutElastic:
                    if (t <= 0f || t >= 1f) return t <= 0f ? 0f : 1f;
                    return MathF.Pow(2f, -10f * t) * MathF.Sin((t * 10f - 0.75f) * (2f * PI / 3f)) + 1f;
            }
            return t;
        }
    }

    static class Vals
    {
        internal static float Lerp(float a, float b, float t) => a + (b - a) * t;
        internal static int Lerp(int a, int b, float t) => (int)Math.Round(a + (b - a) * (double)t);
        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t) => new Vector2(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t));
        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t) => new Vector3(Lerp(a.x, b.x, t), Lerp(a.y, b.y, t), Lerp(a.z, b.z, t));
        internal static Color Lerp(Color a, Color b, float t) => new Color(Lerp(a.r, b.r, t), Lerp(a.g, b.g, t), Lerp(a.b, b.b, t), Lerp(a.a, b.a, t));
        internal static float Add(float a, float b) => a + b;
        internal static int Add(int a, int b) => a + b;
        internal static Vector2 Add(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        internal static Vector3 Add(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        internal static Color Add(Color a, Color b) => new Color(a.r + b.r, a.g + b.g, a.b + b.b, a.a + b.a);
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        public static void ManualUpdate(float deltaTime, float unscaledDeltaTime)
        {
            int n = tweens.Count;
            for (int i = 0; i < n; i++)
            {
                Tween t = tweens[i];
                if (t.killed || t.sequenced) continue;
                try { t.Step(t.unscaled ? unscaledDeltaTime : deltaTime); }
                catch (Exception e) { t.killed = true; Debug.LogException(e); }
            }
            tweens.RemoveAll(t => t.killed || t.sequenced);
        }

        public static Tweener To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration) => Make(null, getter, setter, endValue, duration, Vals.Lerp, Vals.Add);
        public static Tweener To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration) => Make(null, getter, setter, endValue, duration, Vals.Lerp, Vals.Add);
        public static Tweener To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration) => Make(null, getter, setter, endValue, duration, Vals.Lerp, Vals.Add);

        public static Sequence Sequence()
        {
            Sequence s = new Sequence();
            tweens.Add(s);
            return s;
        }

        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null) return 0;
            int killed = 0, n = tweens.Count;
            for (int i = 0; i < n; i++)
            {
                Tween t = tweens[i];
                if (t.killed || t.sequenced || !ReferenceEquals(t.target, targetOrId)) continue;
                t.DoKill(complete);
                killed++;
            }
            return killed;
        }

        internal static Tweener Make<T>(object target, DOGetter<T> getter, DOSetter<T> setter, T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, T> add)
        {
            var t = new TweenerCore<T>(getter, setter, endValue, lerp, add) { target = target, duration = duration };
            tweens.Add(t);
            if (duration <= 0) { t.started = true; t.Startup(); t.Goto(0); }
            return t;
        }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence().AppendInterval(delay);
            s.onStepComplete = callback;
            s.unscaled = ignoreTimeScale;
            return s;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetLoops<T>(this T t, int loops) where T : Tween { t.loops = loops < 0 ? -1 : Math.Max(loops, 1); return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween { t.loopType = loopType; return t.SetLoops(loops); }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; if (delay > 0) t.Unapply(); return t; }
        public static T SetRelative<T>(this T t) where T : Tween => t.SetRelative(true);

        public static T SetRelative<T>(this T t, bool isRelative) where T : Tween
        {
            bool was = t.relative;
            t.relative = isRelative;
            if (isRelative && !was) t.Relativize();
            return t;
        }

        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T From<T>(this T t) where T : Tween { t.DoFrom(); return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween => t;
        public static void Kill(this Tween t, bool complete = false) => t.DoKill(complete);
    }

    public static class ShortcutExtensions
    {
        public static Tweener DOScale(this Transform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.localScale, x => t.localScale = x, new Vector3(endValue, endValue, endValue), duration, Vals.Lerp, Vals.Add);

        public static Tweener DOScaleY(this Transform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.localScale.y, y => { Vector3 v = t.localScale; v.y = y; t.localScale = v; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.localPosition.x, x => { Vector3 v = t.localPosition; v.x = x; t.localPosition = v; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOLocalMoveY(this Transform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.localPosition.y, y => { Vector3 v = t.localPosition; v.y = y; t.localPosition = v; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration) =>
            DOTween.Make(t, () => t.localPosition, x => t.localPosition = x, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            if (mode == RotateMode.LocalAxisAdd)
                return DOTween.Make(t, () => t.localEulerAngles, x => t.localEulerAngles = x, endValue, duration, Vals.Lerp, Vals.Add).SetRelative();
            return DOTween.Make(t, () => t.eulerAngles, x => t.eulerAngles = x, endValue, duration, Vals.Lerp, Vals.Add);
        }

        public static Tweener DOAnchorPosX(this RectTransform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.anchoredPosition.x, x => { Vector2 v = t.anchoredPosition; v.x = x; t.anchoredPosition = v; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOAnchorPosY(this RectTransform t, float endValue, float duration) =>
            DOTween.Make(t, () => t.anchoredPosition.y, y => { Vector2 v = t.anchoredPosition; v.y = y; t.anchoredPosition = v; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOAnchorPos(this RectTransform t, Vector2 endValue, float duration) =>
            DOTween.Make(t, () => t.anchoredPosition, x => t.anchoredPosition = x, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration) =>
            DOTween.Make(t, () => t.sizeDelta, x => t.sizeDelta = x, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOFade(this UnityEngine.UI.Graphic g, float endValue, float duration) =>
            DOTween.Make(g, () => g.color.a, a => { Color c = g.color; c.a = a; g.color = c; }, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOColor(this UnityEngine.UI.Graphic g, Color endValue, float duration) =>
            DOTween.Make(g, () => g.color, x => g.color = x, endValue, duration, Vals.Lerp, Vals.Add);

        public static Tweener DOColor(this Material m, Color endValue, float duration) =>
            DOTween.Make(m, () => m.color, x => m.color = x, endValue, duration, Vals.Lerp, Vals.Add);

        public static int DOKill(this Component c, bool complete = false) =>
            DOTween.Kill(c, complete) + (c.transform != c ? DOTween.Kill(c.transform, complete) : 0);
    }
}
