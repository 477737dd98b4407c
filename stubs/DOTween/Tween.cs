// Stand-in for the DOTween plug-in's core (DG.Tweening): tweens, sequences and the per-frame driver.
// Written from the game's calls; tweens play on the engine's frame loop with scaled time.
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    /// <summary>
    /// Only Linear, InQuad and OutQuad exist in this stub, unlike DOTween's full Ease set. OutQuad
    /// is the default for new tweens here, as in DOTween.
    /// </summary>
    public enum Ease { Linear, InQuad, OutQuad }
    public enum PathType { Linear, CatmullRom }
    public enum PathMode { Full3D }
    public enum RotateMode { Fast }

    public abstract class Tween
    {
        public float timeScale = 1;
        internal object target;
        internal Ease ease = Ease.OutQuad;
        internal float delay, elapsedDelay, duration, position;
        internal int loops = 1, completedLoops;
        internal bool active = true, isPlaying = true, started, speedBased;
        internal Sequence owner;
        internal TweenCallback onUpdate, onKill;

        internal abstract void Startup();
        internal abstract void Render(float pos);
        internal virtual void Restarted() { }
        internal virtual bool Holds(object t) { return ReferenceEquals(target, t); }
        internal virtual bool TargetGone() { return target is UnityEngine.Object o && o == null; }

        internal int LoopCount { get { return loops < 0 ? int.MaxValue : Math.Max(loops, 1); } }
        internal float Span { get { return delay + duration * (loops < 0 ? 1 : Math.Max(loops, 1)); } }

        // Moves to a position over all loops (delay excluded); true when the end is reached.
        internal bool SetFull(float full)
        {
            if (!started) { started = true; Startup(); }
            int n = LoopCount;
            int loop = duration > 0 ? (int)Math.Min(Math.Max(full, 0) / duration, 1e9f) : n;
            bool end = loop >= n;
            if (end) { loop = n - 1; position = duration; } else position = Math.Max(full, 0) - loop * duration;
            if (loop != completedLoops) { completedLoops = loop; Restarted(); }
            Render(position);
            return end;
        }

        internal void Advance(float dt)
        {
            if (elapsedDelay < delay)
            {
                elapsedDelay += dt;
                if (elapsedDelay < delay) return;
                dt = elapsedDelay - delay;
                elapsedDelay = delay;
            }
            bool end = SetFull(completedLoops * duration + position + dt);
            if (!active) return;
            if (onUpdate != null) onUpdate();
            if (end) Kill(false);
        }

        internal void Kill(bool complete)
        {
            if (!active) return;
            if (complete && loops >= 0) SetFull(duration * LoopCount);
            active = false;
            isPlaying = false;
            KillChildren();
            if (onKill != null) onKill();
        }

        internal virtual void KillChildren() { }

        // Quiet end: no callbacks (target destroyed, or the driver was reset).
        internal virtual void Drop() { active = false; }

        internal static float Eased(Ease e, float t)
        {
            switch (e)
            {
                case Ease.Linear: return t;
                case Ease.InQuad: return t * t;
                default: return -t * (t - 2);
            }
        }
    }

    public abstract class Tweener : Tween { }

    public sealed class Sequence : Tween
    {
        class Item { public float time; public Tween tween; public TweenCallback callback; public bool done; }
        readonly List<Item> items = new List<Item>();
        float lastPos = -1;

        public Sequence Append(Tween t) { return Insert(duration, t); }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.owner = this;
            items.Add(new Item { time = atPosition, tween = t });
            duration = Math.Max(duration, atPosition + t.Span);
            return this;
        }

        public Sequence AppendCallback(TweenCallback callback) { return InsertCallback(duration, callback); }

        public Sequence InsertCallback(float atPosition, TweenCallback callback)
        {
            items.Add(new Item { time = atPosition, callback = callback });
            duration = Math.Max(duration, atPosition);
            return this;
        }

        public Sequence AppendInterval(float interval) { duration += interval; return this; }

        internal override void Startup() { }

        /// <summary>
        /// In this stub the sequence's own ease is never applied, so SetEase on a Sequence has no
        /// effect here. DOTween eases a sequence's timeline, with Linear as its default.
        /// </summary>
        internal override void Render(float pos)
        {
            float from = lastPos;
            lastPos = pos;
            foreach (Item it in items.ToArray())
            {
                if (!active) return;
                if (it.callback != null)
                {
                    if (it.time > from && it.time <= pos) it.callback();
                }
                else if (!it.done && it.tween.active)
                {
                    float local = pos - it.time - it.tween.delay;
                    if (local >= 0) it.done = it.tween.SetFull(local);
                }
            }
        }

        internal override void Restarted()
        {
            lastPos = -1;
            foreach (Item it in items) it.done = false;
        }

        internal override bool Holds(object t)
        {
            foreach (Item it in items) if (it.tween != null && it.tween.Holds(t)) return true;
            return false;
        }

        internal override bool TargetGone()
        {
            foreach (Item it in items) if (it.tween != null && it.tween.TargetGone()) return true;
            return false;
        }

        internal override void KillChildren()
        {
            foreach (Item it in items) if (it.tween != null) it.tween.Kill(false);
        }

        internal override void Drop()
        {
            active = false;
            foreach (Item it in items) if (it.tween != null) it.tween.Drop();
        }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();
        static Driver driver;

        internal class Driver : MonoBehaviour
        {
            void Update() { Step(Time.deltaTime); }
        }

        public static Sequence Sequence()
        {
            var s = new Sequence();
            Add(s);
            return s;
        }

        public static int KillAll(bool complete = false)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (t.active && t.owner == null) { t.Kill(complete); n++; }
            return n;
        }

        internal static int KillTarget(object target, bool complete)
        {
            int n = 0;
            foreach (Tween t in tweens.ToArray())
                if (t.active && t.owner == null && t.Holds(target)) { t.Kill(complete); n++; }
            return n;
        }

        internal static void Add(Tween t)
        {
            if (driver == null)
            {
                if (!ReferenceEquals(driver, null))
                {
                    // The driver was destroyed (e.g. the host was reset): forget what it was running.
                    foreach (Tween old in tweens) old.Drop();
                    tweens.Clear();
                }
                var go = new GameObject();
                go.name = "[DOTween]";
                UnityEngine.Object.DontDestroyOnLoad(go);
                driver = go.AddComponent<Driver>();
            }
            tweens.Add(t);
        }

        static void Step(float dt)
        {
            foreach (Tween t in tweens.ToArray())
            {
                if (!t.active || t.owner != null) continue;
                if (t.TargetGone()) { t.Drop(); continue; }
                if (!t.isPlaying) continue;
                try { t.Advance(dt * t.timeScale); }
                catch (Exception e) { Debug.LogError(e.ToString()); }
            }
            tweens.RemoveAll(t => !t.active || t.owner != null);
        }

        internal static TweenerCore<T, T, Plugins.Options.NoOptions> To<T>(object target, Func<T> getter, Action<T> setter,
            T endValue, float duration, Func<T, T, float, T> lerp, Func<T, T, float> distance)
        {
            var t = new TweenerCore<T, T, Plugins.Options.NoOptions>
            {
                target = target, getter = getter, setter = setter, endValue = endValue,
                duration = duration, lerp = lerp, distance = distance
            };
            Add(t);
            return t;
        }
    }
}

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener
    {
        internal T1 startValue;
        internal T2 endValue;
        internal Func<T1> getter;
        internal Action<T1> setter;
        internal Func<T1, T2, float, T1> lerp;
        internal Func<T1, T2, float> distance;
        internal Action<float> applied;

        internal override void Startup()
        {
            startValue = getter();
            // Speed based: the duration given was units per second.
            if (speedBased && distance != null && duration > 0) duration = distance(startValue, endValue) / duration;
        }

        internal override void Render(float pos)
        {
            float e = Eased(ease, duration > 0 ? pos / duration : 1);
            setter(lerp(startValue, endValue, e));
            if (applied != null) applied(e);
        }
    }
}
