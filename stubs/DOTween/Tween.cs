// Stand-in for DOTween (DG.Tweening): tweens, sequences, eases and their settings, run by the engine's frame loop
// (Time.deltaTime steps). A tween plays from its creation, reads its start value when it first runs (after its
// delay), fires onComplete at its end and is then killed unless SetAutoKill(false). A tween whose target object was
// destroyed stops silently.
using System;
using System.Collections.Generic;
using DG.Tweening.Core.Easing;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DG.Tweening
{
    public delegate void TweenCallback();
    public enum Ease { Unset = 0, Linear = 1, OutQuad = 6, InOutQuad = 7 }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        public TweenCallback onComplete;
        internal float m_Duration, m_Delay;
        internal int m_Loops = 1;
        internal LoopType m_LoopType;
        internal Ease m_Ease;
        internal bool m_AutoKill = true, m_Relative, m_Killed, m_Playing = true, m_Backwards, m_DelayDone, m_Started, m_DoneInSequence;
        internal double m_Elapsed, m_DelayLeft;
        internal Sequence m_Parent;
        internal Object m_Target;

        internal Tween() { TweenManager.Add(this); }

        internal double FullDuration => m_Loops < 0 ? double.PositiveInfinity : (double)m_Duration * m_Loops;
        internal bool TargetGone => !ReferenceEquals(m_Target, null) && m_Target == null;

        /// <summary>Stops the tween for good; with complete it first jumps to its end and fires onComplete.</summary>
        public void Kill(bool complete = false)
        {
            if (m_Killed) return;
            if (complete && m_Loops >= 0 && !TargetGone)
            {
                m_Elapsed = FullDuration;
                Render(m_Elapsed);
                m_Playing = false;
                if (m_Killed) return;
                onComplete?.Invoke();
                if (m_Killed) return;
            }
            m_Killed = true;
            m_Playing = false;
            OnKilled();
        }
        internal virtual void OnKilled() { }

        /// <summary>Sends the tween to the given time of its whole run (loops included, delay excluded).</summary>
        internal void Render(double elapsed)
        {
            if (TargetGone) return;
            double d = m_Duration, p;
            int loop;
            if (d <= 0) { loop = 0; p = elapsed > 0 ? 1 : 0; }
            else if (elapsed >= FullDuration) { loop = m_Loops - 1; p = 1; }
            else { loop = (int)Math.Floor(elapsed / d); p = (elapsed - loop * d) / d; }
            if (m_LoopType == LoopType.Yoyo && (loop & 1) == 1) p = 1 - p;
            m_Started = true;
            Goto((float)Math.Max(0, Math.Min(1, p)), loop);
        }
        internal abstract void Goto(float p, int loop);
        /// <summary>Puts the targets back to their start values (only what has run before).</summary>
        internal virtual void Rewind() { if (m_Started) Render(0); m_DoneInSequence = false; }

        internal void Step(float dt)
        {
            if (TargetGone) { Kill(); return; }
            if (!m_Backwards && !m_DelayDone)
            {
                m_DelayLeft -= dt;
                if (m_DelayLeft > 1e-6) return;
                dt = (float)-m_DelayLeft;
                m_DelayDone = true;
            }
            m_Elapsed += m_Backwards ? -dt : dt;
            if (m_Backwards && m_Elapsed <= 1e-6)
            {
                m_Elapsed = 0; Render(0); m_Playing = false;
                return;
            }
            if (!m_Backwards && m_Elapsed >= FullDuration - 1e-6)
            {
                m_Elapsed = FullDuration; Render(m_Elapsed); m_Playing = false;
                if (m_Killed) return;
                onComplete?.Invoke();
                if (m_AutoKill && !m_Killed) Kill();
                return;
            }
            Render(m_Elapsed);
        }

        internal void Restart()
        {
            if (m_Killed) return;
            Rewind();
            m_Elapsed = 0; m_DelayLeft = m_Delay; m_DelayDone = false;
            m_Backwards = false; m_Playing = true;
        }
        internal void PlayForward()
        {
            if (m_Killed) return;
            m_Backwards = false;
            m_Playing = m_Elapsed < FullDuration;
        }
        internal void PlayBackwards()
        {
            if (m_Killed) return;
            m_Backwards = true;
            m_Playing = m_Elapsed > 0;
        }
    }

    /// <summary>A tween of one value from what it is when the tween starts to the end value.</summary>
    public class Tweener : Tween
    {
        Action m_Startup;
        Action<float> m_Apply;
        internal Tweener() { }

        internal static Tweener To<T>(Object target, Func<T> getter, Action<T> setter, T endValue, float duration,
            Func<T, T, float, T> lerp, Func<T, T, T> add = null)
        {
            var t = new Tweener { m_Target = target, m_Duration = duration };
            T start = default, end = endValue;
            t.m_Startup = () => { start = getter(); end = t.m_Relative && add != null ? add(start, endValue) : endValue; };
            t.m_Apply = k => setter(lerp(start, end, k));
            return t;
        }

        bool m_ValuesRead;
        internal override void Goto(float p, int loop)
        {
            if (!m_ValuesRead) { m_ValuesRead = true; m_Startup(); }
            m_Apply(EaseManager.Evaluate(m_Ease, p));
        }
    }

    /// <summary>Tweens, intervals and callbacks one after another on one timeline (linear, no ease).</summary>
    public sealed class Sequence : Tween
    {
        struct Item { public double Start; public Tween Tween; public TweenCallback Callback; }
        readonly List<Item> m_Items = new List<Item>();
        int m_LastLoop = -1;
        double m_LastPos = -1;
        internal Sequence() { m_Ease = Ease.Linear; }

        public Sequence Append(Tween t)
        {
            if (t == null || t.m_Killed || t.m_Parent != null) return this;
            t.m_Parent = this;
            TweenManager.Remove(t);
            var start = m_Duration + t.m_Delay;
            m_Items.Add(new Item { Start = start, Tween = t });
            m_Duration = (float)(start + Span(t));
            return this;
        }
        public Sequence AppendInterval(float interval) { m_Duration += Math.Max(0, interval); return this; }
        public Sequence AppendCallback(TweenCallback callback)
        {
            if (callback != null) m_Items.Add(new Item { Start = m_Duration, Callback = callback });
            return this;
        }

        static double Span(Tween t) => t.m_Loops < 0 ? t.m_Duration : t.FullDuration;

        internal override void Goto(float p, int loop)
        {
            double pos = p * (double)m_Duration;
            if (loop != m_LastLoop)
            {
                if (m_LoopType == LoopType.Restart || m_LastLoop < 0) { RewindItems(); m_LastPos = -1; }
                m_LastLoop = loop;
            }
            double lo = Math.Min(m_LastPos, pos), hi = Math.Max(m_LastPos, pos);
            bool forward = pos >= m_LastPos;
            m_LastPos = pos;
            int n = m_Items.Count;
            for (int k = 0; k < n; k++)
            {
                var it = m_Items[forward ? k : n - 1 - k];
                if (it.Callback != null)
                {
                    if (forward && it.Start > lo && it.Start <= hi) { it.Callback(); if (m_Killed) return; }
                    continue;
                }
                var t = it.Tween;
                double span = Span(t), end = it.Start + span;
                if (t.m_Killed || it.Start > hi || end < lo) continue;
                double local = Math.Max(0, Math.Min(pos - it.Start, span));
                t.Render(local);
                if (forward && local >= span && !t.m_DoneInSequence)
                {
                    t.m_DoneInSequence = true;
                    t.onComplete?.Invoke();
                    if (m_Killed) return;
                }
            }
        }

        void RewindItems() { for (int i = m_Items.Count - 1; i >= 0; i--) m_Items[i].Tween?.Rewind(); }
        internal override void Rewind() { RewindItems(); m_LastLoop = -1; m_LastPos = -1; }
        internal override void OnKilled()
        {
            foreach (var it in m_Items) if (it.Tween != null) { it.Tween.m_Killed = true; it.Tween.m_Playing = false; }
        }
    }

    public static class DOTween
    {
        public static Sequence Sequence() => new Sequence();
    }

    /// <summary>The settings callers chain on a tween; each returns the same tween.</summary>
    public static class TweenSettingsExtensions
    {
        /// <summary>
        /// An ease set on a Sequence is ignored in this stub, so a sequence's own timeline always
        /// runs linearly; DOTween, unlike this stub, applies SetEase on a Sequence to the whole
        /// sequence's timeline.
        /// </summary>
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { if (t != null && !(t is Sequence)) t.m_Ease = ease; return t; }
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t == null || t.m_Killed) return t;
            t.m_Delay = delay; t.m_DelayLeft = delay;
            return t;
        }
        /// <summary>-1 loops forever; a loop restarts from the start values.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween { if (t != null) t.m_Loops = loops < 0 ? -1 : Math.Max(1, loops); return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween { if (t != null) t.m_AutoKill = autoKillOnCompletion; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { if (t != null) t.onComplete = action; return t; }
        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null && !t.m_Killed && t.m_Parent == null) t.m_Playing = t.m_Backwards ? t.m_Elapsed > 0 : t.m_Elapsed < t.FullDuration;
            return t;
        }
    }

    /// <summary>The running top-level tweens, stepped once a frame after the scripts' Update.</summary>
    internal static class TweenManager
    {
        static readonly List<Tween> s_Tweens = new List<Tween>();
        static TweenManager()
        {
            Engine.Updating += Update;
            Engine.Resetting += () =>
            {
                foreach (var t in s_Tweens) { t.m_Killed = true; t.m_Playing = false; }
                s_Tweens.Clear();
            };
        }
        internal static void Add(Tween t) => s_Tweens.Add(t);
        internal static void Remove(Tween t) => s_Tweens.Remove(t);

        static void Update()
        {
            if (s_Tweens.Count == 0) return;
            float dt = Time.deltaTime;
            foreach (var t in s_Tweens.ToArray())
            {
                if (t.m_Killed || !t.m_Playing || t.m_Parent != null) continue;
                try { t.Step(dt); }
                catch (Exception e) { Engine.LogException(e); t.Kill(); }
            }
            s_Tweens.RemoveAll(t => t.m_Killed || t.m_Parent != null);
        }
    }
}

namespace DG.Tweening.Core.Easing
{
    internal static class EaseManager
    {
        /// <summary>The eased fraction for a fraction p of the duration; Unset is DOTween's default, OutQuad.</summary>
        internal static float Evaluate(Ease ease, float p)
        {
            switch (ease)
            {
                case Ease.Linear: return p;
                case Ease.InOutQuad: return p < 0.5f ? 2 * p * p : -1 + (4 - 2 * p) * p;
                default: return -p * (p - 2);
            }
        }
    }
}
