// Stands in for the Unity engine (headless): the host's frame loop, scenes, messages, coroutines, invokes, Time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// time and frameCount are internal in this stub, so game code cannot read them; in Unity
        /// both are public.
        /// </summary>
        internal static float time { get; set; }
        internal static int frameCount { get; set; }
        public static float realtimeSinceStartup { get { return (float)Host.clock.Elapsed.TotalSeconds; } }
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    public static class Host
    {
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<Object> doomed = new List<Object>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static readonly List<(string scene, AsyncOperation op)> loads = new List<(string, AsyncOperation)>();
        static double lastFrame = -1;
        static bool quitted;

        class Invocation { public MonoBehaviour owner; public string method; public float time, rate; public int frame; }

        // ---- the contract used by the start and the tests ----
        public static void RegisterScene(string name, Action build) { scenes[name] = build; }
        public static void Boot(string firstScene) { LoadNow(firstScene); }

        /// <summary>
        /// Each frame sends only Start and Update to behaviours: FixedUpdate, LateUpdate, OnEnable
        /// and OnDisable, which Unity also sends, never reach them here.
        /// </summary>
        public static void Frame()
        {
            if (quitted) return;
            double now = clock.Elapsed.TotalSeconds;
            Time.deltaTime = lastFrame < 0 ? 1f / 60 : (float)Math.Min(now - lastFrame, 1.0 / 3);
            lastFrame = now;
            Time.time += Time.deltaTime;
            Time.frameCount++;
            Input.BeginFrame();
            Physics.Step();
            // Coroutines waiting on WaitForFixedUpdate resume here at most once a frame; Unity
            // resumes them after every fixed step, which can be several times a frame or none.
            Resume(1);
            for (int i = 0; i < behaviours.Count; i++)
            {
                var b = behaviours[i];
                if (!b.started && Live(b)) { b.started = true; Send(b, "Start"); }
            }
            for (int i = 0, n = behaviours.Count; i < n; i++)
                if (behaviours[i].started && Live(behaviours[i])) Send(behaviours[i], "Update");
            RunInvokes();
            Resume(0);
            StepLoads();
            Resume(2);
            FlushDestroys();
            behaviours.RemoveAll(b => b.destroyed);
            routines.RemoveAll(c => c.done);
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            double end = clock.Elapsed.TotalSeconds + seconds;
            do { Frame(); Thread.Sleep(16); } while (!quitted && clock.Elapsed.TotalSeconds < end);
        }

        public static bool RunUntil(Func<bool> done, float timeoutSeconds)
        {
            double end = clock.Elapsed.TotalSeconds + timeoutSeconds;
            while (!done())
            {
                if (clock.Elapsed.TotalSeconds >= end) return false;
                Frame();
                Thread.Sleep(16);
            }
            return true;
        }

        // Application.Quit: the player ends after this frame; no frame runs after it.
        public static bool HasQuit { get { return quitted; } }

        public static void Quit()
        {
            if (quitted) return;
            quitted = true;
            Broadcast("OnApplicationQuit");
        }

        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear();
            scenes.Clear(); loads.Clear();
            Resources.Clear();
            PlayerPrefs.Clear();
            Input.Clear();
            Physics.Clear();
            Time.time = 0; Time.frameCount = 0; Time.deltaTime = 0;
            lastFrame = -1;
            quitted = false;
        }

        // ---- hooks for the rest of the stand-in ----
        internal static IEnumerable<GameObject> Roots
        {
            get { foreach (var r in roots.ToArray()) if (!r.destroyed && !r.prefab) yield return r; }
        }

        internal static IEnumerable<GameObject> AllActive()
        {
            var stack = new Stack<Transform>();
            var rs = new List<GameObject>(Roots);
            for (int i = rs.Count - 1; i >= 0; i--) stack.Push(rs[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.destroyed || !t.gameObject.activeSelf_) continue;
                yield return t.gameObject;
                for (int i = t.children.Count - 1; i >= 0; i--) stack.Push(t.children[i]);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            yield return go;
            foreach (var c in go.transform.children.ToArray())
                foreach (var g in Tree(c.gameObject)) yield return g;
        }

        internal static void Broadcast(string message, params object[] args)
        {
            foreach (var r in Roots)
                foreach (var go in Tree(r))
                    foreach (var c in go.components.ToArray())
                        if (c is MonoBehaviour mb && !mb.destroyed) Send(mb, message, args);
        }

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) { roots.Remove(go); }
        internal static void Track(MonoBehaviour mb) { behaviours.Add(mb); }

        static bool Live(MonoBehaviour b) { return !b.destroyed && b.enabled_ && b.gameObject_.activeInHierarchy; }

        // Finds a message by name on the most-derived class first, private ones included, and calls it.
        internal static bool Send(MonoBehaviour mb, string message, params object[] args)
        {
            var m = Method(mb.GetType(), message, args.Length);
            if (m == null) return false;
            try { m.Invoke(mb, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            return true;
        }

        static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (var t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length == argc && !m.IsAbstract) { found = m; break; }
            return methods[key] = found;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner };
            co.stack.Push(routine);
            routines.Add(co);
            Step(co);
            return co;
        }

        internal static void StopCoroutines(MonoBehaviour owner)
        {
            foreach (var co in routines) if (co.owner == (object)owner) co.done = true;
        }

        static void Step(Coroutine co)
        {
            co.wait = null;
            while (!co.done)
            {
                var top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.done = true; return; }
                if (co.done) return;
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.done = true;
                    continue;
                }
                if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.wait = top.Current;
                co.frame = Time.frameCount;
                if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
                return;
            }
        }

        // phase 0: after Update; 1: the physics step at the frame's start; 2: end of frame.
        static void Resume(int phase)
        {
            for (int i = 0, n = routines.Count; i < n; i++)
            {
                var co = routines[i];
                if (co.done) continue;
                if (co.owner.destroyed || co.owner.gameObject_.destroyed) { co.done = true; continue; }
                if (Ready(co, phase)) Step(co);
            }
        }

        static bool Ready(Coroutine co, int phase)
        {
            var w = co.wait;
            if (w is WaitForEndOfFrame) return phase == 2;
            if (w is WaitForFixedUpdate) return phase == 1 && co.frame < Time.frameCount;
            if (phase != 0) return false;
            if (w is WaitForSeconds) return Time.time >= co.until && co.frame < Time.frameCount;
            if (w is WWW www) return www.isDone;
            if (w is AsyncOperation op) return op.isDone;
            if (w is Coroutine c) return c.done;
            return co.frame < Time.frameCount;
        }

        // ---- invokes ----
        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, method = method, time = Time.time + time, rate = rate, frame = Time.frameCount });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            invokes.RemoveAll(v => v.owner == (object)owner && (method == null || v.method == method));
        }

        static void RunInvokes()
        {
            foreach (var v in invokes.ToArray())
            {
                if (v.owner.destroyed) { invokes.Remove(v); continue; }
                if (v.frame >= Time.frameCount || Time.time < v.time || !invokes.Contains(v)) continue;
                if (v.rate > 0) v.time += v.rate; else invokes.Remove(v);
                if (!Send(v.owner, v.method)) Debug.LogError("Trying to Invoke method: " + v.owner.GetType().Name + "." + v.method + " couldn't be called.");
            }
        }

        // ---- destroy ----
        internal static void QueueDestroy(Object obj) { if (!doomed.Contains(obj)) doomed.Add(obj); }

        static void FlushDestroys()
        {
            while (doomed.Count > 0)
            {
                var obj = doomed[0];
                doomed.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go) DestroyNow(go);
                else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
                else if (obj is Component c)
                {
                    if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                    c.gameObject_.components.Remove(c);
                    c.destroyed = true;
                }
                else obj.destroyed = true;
            }
        }

        static void DestroyNow(GameObject go)
        {
            if (go.destroyed) return;
            var all = new List<GameObject>(Tree(go));
            foreach (var g in all)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour mb && mb.awoken && !mb.destroyed) Send(mb, "OnDestroy");
            var p = go.transform.parent;
            if (p is null) roots.Remove(go); else p.children.Remove(go.transform);
            foreach (var g in all)
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
        }

        // ---- scenes ----
        static void LoadNow(string name)
        {
            if (!scenes.TryGetValue(name, out var build)) throw new ArgumentException("Scene '" + name + "' is not registered.");
            foreach (var r in roots.ToArray()) if (!r.keep && !r.prefab) DestroyNow(r);
            build();
        }

        internal static AsyncOperation LoadAsync(string name)
        {
            var op = new AsyncOperation();
            loads.Add((name, op));
            return op;
        }

        static void StepLoads()
        {
            foreach (var (scene, op) in loads.ToArray())
            {
                if (op.progress < 0.9f) { op.progress = 0.9f; continue; }
                if (!op.allowSceneActivation) continue;
                loads.Remove((scene, op));
                LoadNow(scene);
                op.progress = 1f;
                op.isDone = true;
            }
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool allowSceneActivation = true;
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName) { return Host.LoadAsync(sceneName); }
    }
}
