// Stand-in for DOTween (DG.Tweening): tweens run on the engine stand-in's game clock, stepped once a
// frame by the frame loop. Eases are linear. Only the members the game calls.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public delegate void TweenCallback<in T>(T value);

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InQuart, OutQuart, InOutQuart, InExpo, OutExpo, InOutExpo, InBack, OutBack, InOutBack, InBounce, OutBounce, InOutBounce, Flash, InFlash, OutFlash, InOutFlash }
    public enum LoopType { Restart, Yoyo, Incremental }
    public enum RotateMode { Fast, FastBeyond360, WorldAxisAdd, LocalAxisAdd }

    public abstract class Tween
    {
        internal float duration, delay, position;
        internal int loops = 1, doneLoops;
        internal LoopType loopType;
        internal bool active = true, playing = true, started, complete, autoKill = true, unscaled, inSequence;
        internal object target, id;
        internal TweenCallback onStart, onUpdate, onComplete;

        internal float Full { get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; } }
        internal virtual void Startup() { }
        internal abstract void Apply(float t, int loop);

        /// <summary>Puts the tween at a time from its start, running the callbacks it passes.</summary>
        internal void Goto(float time)
        {
            if (!active) return;
            if (inSequence && time < position) { complete = false; if (time < delay) { position = time; return; } }
            if (complete) return;
            position = time;
            if (time < delay) return;
            if (!started) { started = true; Startup(); onStart?.Invoke(); }
            float p = time - delay;
            int loop = duration <= 0 ? Math.Max(loops, 1) : (int)(p / duration);
            float local = duration <= 0 ? 1f : (p - loop * duration) / duration;
            if (loops >= 0 && loop >= loops) { loop = loops - 1; local = 1f; }
            for (; doneLoops < loop; doneLoops++) Apply(1f, doneLoops);
            Apply(local, loop);
            onUpdate?.Invoke();
            if (loops >= 0 && time >= Full)
            {
                complete = true;
                if (!inSequence) playing = false;
                onComplete?.Invoke();
                if (autoKill && !inSequence) Kill();
            }
        }

        internal void Kill()
        {
            if (!active) return;
            active = false;
            DOTween.running.Remove(this);
        }

        internal bool TargetGone() { return target is UnityEngine.Object o && o == null; }
    }

    public class Tweener : Tween
    {
        private readonly Action start;
        private readonly Action<float, int> apply;
        internal Tweener(object target, float duration, Action start, Action<float, int> apply)
        {
            this.target = target; this.duration = duration; this.start = start; this.apply = apply;
            DOTween.Add(this);
        }
        internal override void Startup() { start?.Invoke(); }
        internal override void Apply(float t, int loop)
        {
            if (loopType == LoopType.Yoyo && loop % 2 == 1) t = 1f - t;
            apply?.Invoke(t, loopType == LoopType.Incremental ? loop : 0);
        }
    }

    public sealed class Sequence : Tween
    {
        private sealed class Entry { public float at; public Tween tween; public TweenCallback callback; public bool fired; }
        private readonly List<Entry> entries = new List<Entry>();
        private float lastStart;
        private int appliedLoop = -1;

        internal Sequence() { DOTween.Add(this); }

        private Sequence Add(float at, Tween tween, TweenCallback callback)
        {
            if (tween != null) { DOTween.running.Remove(tween); tween.inSequence = true; }
            entries.Add(new Entry { at = at, tween = tween, callback = callback });
            duration = Math.Max(duration, at + (tween == null ? 0f : tween.Full));
            return this;
        }
        public Sequence Append(Tween t) { lastStart = duration; return Add(duration, t, null); }
        public Sequence Join(Tween t) { return Add(lastStart, t, null); }
        public Sequence Insert(float at, Tween t) { return Add(at, t, null); }
        public Sequence AppendInterval(float interval) { lastStart = duration; duration += interval; return this; }
        public Sequence PrependInterval(float interval)
        {
            foreach (Entry e in entries) e.at += interval;
            duration += interval;
            return this;
        }
        public Sequence AppendCallback(TweenCallback callback) { return Add(duration, null, callback); }

        internal override void Apply(float t, int loop)
        {
            if (loop != appliedLoop)
            {
                appliedLoop = loop;
                foreach (Entry e in entries) { e.fired = false; if (e.tween != null) { e.tween.complete = false; e.tween.position = 0; e.tween.doneLoops = 0; } }
            }
            float time = (loopType == LoopType.Yoyo && loop % 2 == 1 ? 1f - t : t) * duration;
            foreach (Entry e in entries.ToArray())
            {
                if (time < e.at) continue;
                if (e.callback != null) { if (!e.fired) { e.fired = true; e.callback(); } }
                else e.tween.Goto(time - e.at);
            }
        }
    }

    public static class DOTween
    {
        internal static readonly List<Tween> running = new List<Tween>();
        internal static void Add(Tween t) { running.Add(t); }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>Kills the tweens with this target or id, or this tween itself; returns how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int count = 0;
            foreach (Tween t in running.ToArray())
                if (t == targetOrId || Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) { t.Kill(complete); count++; }
            return count;
        }
        /// <summary>Pauses the tweens with this target or id; returns how many.</summary>
        public static int Pause(object targetOrId)
        {
            int count = 0;
            if (targetOrId == null) return 0;
            foreach (Tween t in running)
                if (Equals(t.target, targetOrId) || Equals(t.id, targetOrId)) { t.playing = false; count++; }
            return count;
        }
        public static int PauseAll()
        {
            foreach (Tween t in running) t.playing = false;
            return running.Count;
        }

        /// <summary>Called by the frame loop once a frame.</summary>
        public static void Step()
        {
            foreach (Tween t in running.ToArray())
            {
                if (!t.active || !t.playing) continue;
                if (t.TargetGone()) { t.Kill(); continue; }
                t.Goto(t.position + (t.unscaled ? Time.unscaledDeltaTime : Time.deltaTime));
            }
        }
        /// <summary>Called by the engine's reset: a fresh start has no tweens.</summary>
        public static void Clear() { running.Clear(); }
    }

    public static class DOVirtual
    {
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence().AppendInterval(delay).AppendCallback(callback);
            s.unscaled = ignoreTimeScale;
            return s;
        }
        public static Tweener Float(float from, float to, float duration, TweenCallback<float> onVirtualUpdate)
        {
            return new Tweener(null, duration, null, (t, l) => onVirtualUpdate(from + (to - from) * (t + l)));
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { return t; }
        public static T SetLoops<T>(this T t, int loops, LoopType loopType = LoopType.Restart) where T : Tween { t.loops = loops == 0 ? 1 : loops; t.loopType = loopType; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetId<T>(this T t, object id) where T : Tween { t.id = id; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.unscaled = isIndependentUpdate; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween { t.onUpdate = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t == null || !t.active) return;
            if (complete && !float.IsInfinity(t.Full)) t.Goto(t.Full);
            t.Kill();
        }
        public static T Pause<T>(this T t) where T : Tween { t.playing = false; return t; }
        public static void Play(this Tween t) { if (t.active) t.playing = true; }
        public static void Restart(this Tween t)
        {
            if (!t.active) return;
            t.complete = false; t.started = false; t.doneLoops = 0; t.position = 0; t.playing = true;
            t.Goto(0);
        }
        public static bool IsActive(this Tween t) { return t != null && t.active; }
        public static bool IsPlaying(this Tween t) { return t.active && t.playing && !t.complete; }
        public static float Duration(this Tween t, bool includeLoops = true) { return includeLoops && t.loops > 1 ? t.duration * t.loops : t.duration; }
        public static CustomYieldInstruction WaitForCompletion(this Tween t) { return new WaitWhile(() => t.active && !t.complete); }
    }

    public static class ShortcutExtensions
    {
        private static Tweener To<T>(object target, float duration, Func<T> get, Action<T> set, Func<T, T> end, Func<T, T, float, T> lerp)
        {
            T from = default(T), to = default(T);
            return new Tweener(target, duration, () => { from = get(); to = end(from); }, (t, loop) => set(lerp(from, to, t)));
        }
        private static Tweener V3(object target, float duration, Func<Vector3> get, Action<Vector3> set, Func<Vector3, Vector3> end)
        {
            Vector3 from = Vector3.zero, to = Vector3.zero;
            return new Tweener(target, duration, () => { from = get(); to = end(from); },
                (t, loop) => set(Vector3.LerpUnclamped(from, to, t) + (to - from) * loop));
        }

        public static Tweener DOMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return V3(t, duration, () => t.position, v => t.position = v, s => endValue); }
        public static Tweener DOMoveY(this Transform t, float endValue, float duration, bool snapping = false) { return V3(t, duration, () => t.position, v => t.position = v, s => new Vector3(s.x, endValue, s.z)); }
        public static Tweener DOLocalMove(this Transform t, Vector3 endValue, float duration, bool snapping = false) { return V3(t, duration, () => t.localPosition, v => t.localPosition = v, s => endValue); }
        public static Tweener DOLocalMoveX(this Transform t, float endValue, float duration, bool snapping = false) { return V3(t, duration, () => t.localPosition, v => t.localPosition = v, s => new Vector3(endValue, s.y, s.z)); }
        public static Tweener DOScale(this Transform t, Vector3 endValue, float duration) { return V3(t, duration, () => t.localScale, v => t.localScale = v, s => endValue); }
        public static Tweener DOScale(this Transform t, float endValue, float duration) { return t.DOScale(new Vector3(endValue, endValue, endValue), duration); }
        public static Tweener DORotate(this Transform t, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast) { return V3(t, duration, () => t.eulerAngles, v => t.eulerAngles = v, s => endValue); }
        public static Tweener DOSizeDelta(this RectTransform t, Vector2 endValue, float duration, bool snapping = false)
        {
            return V3(t, duration, () => t.sizeDelta, v => t.sizeDelta = v, s => endValue);
        }

        public static Sequence DOLocalJump(this Transform t, Vector3 endValue, float jumpPower, int numJumps, float duration, bool snapping = false)
        {
            Vector3 from = Vector3.zero;
            Tweener jump = new Tweener(t, duration, () => from = t.localPosition, (k, loop) =>
                t.localPosition = Vector3.LerpUnclamped(from, endValue, k) + Vector3.up * (jumpPower * Mathf.Abs((float)Math.Sin(k * Math.PI * Math.Max(numJumps, 1)))));
            return DOTween.Sequence().Append(jump);
        }

        private static Tweener Punch(Transform t, float duration, Func<Vector3> get, Action<Vector3> set, Func<float, Vector3> offset, float delay)
        {
            Vector3 from = Vector3.zero;
            Tweener tw = new Tweener(t, duration, () => from = get(), (k, loop) => set(k >= 1f ? from : from + offset(k) * (1f - k)));
            return tw.SetDelay(delay);
        }
        public static Tweener DOPunchScale(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, float delay = 0f)
        {
            return Punch(t, duration, () => t.localScale, v => t.localScale = v, k => punch * (float)Math.Sin(k * Math.PI * Math.Max(vibrato, 1)), delay);
        }
        public static Tweener DOPunchPosition(this Transform t, Vector3 punch, float duration, int vibrato = 10, float elasticity = 1f, bool snapping = false, float delay = 0f)
        {
            return Punch(t, duration, () => t.localPosition, v => t.localPosition = v, k => punch * (float)Math.Sin(k * Math.PI * Math.Max(vibrato, 1)), delay);
        }
        public static Tweener DOShakeScale(this Transform t, float duration, float strength = 1f, int vibrato = 10, float randomness = 90f, bool fadeOut = true)
        {
            return Punch(t, duration, () => t.localScale, v => t.localScale = v, k => Vector3.one * (strength * (float)Math.Sin(k * Math.PI * Math.Max(vibrato, 1))), 0f);
        }

        private static Color ColorLerp(Color a, Color b, float t) { return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t); }
        public static Tweener DOColor(this Graphic g, Color endValue, float duration)
        {
            return To(g, duration, () => g.color, c => g.color = c, s => endValue, ColorLerp);
        }
        public static Tweener DOFade(this Material m, float endValue, float duration)
        {
            return To(m, duration, () => m.color, c => m.color = c, s => new Color(s.r, s.g, s.b, endValue), ColorLerp);
        }
    }
}
