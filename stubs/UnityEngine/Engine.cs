// Stand-in for the Unity engine: the one frame loop (fixed 1/30 s step) that drives the MonoBehaviour lifecycle,
// coroutines, Invoke and end-of-frame destruction. Not a Unity type: the host and the tests call it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Time moves only when Step runs, by exactly 1/30 second a frame, and each frame sends Start,
    /// Update and LateUpdate but never FixedUpdate, and nothing is rendered. Script exceptions are
    /// caught, kept in Exceptions and logged so a run goes on. Reset clears objects, queues, time,
    /// input and cached assets, and reloads PlayerPrefs.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        static readonly List<GameObject> s_Roots = new List<GameObject>();
        static readonly List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
        static readonly List<Behaviour> s_PendingStart = new List<Behaviour>();
        static readonly List<Coroutine> s_Coroutines = new List<Coroutine>();
        static readonly List<KeyValuePair<Object, double>> s_DestroyQueue = new List<KeyValuePair<Object, double>>();
        static readonly List<InvokeEntry> s_Invokes = new List<InvokeEntry>();
        static readonly Dictionary<(Type, string), MethodInfo> s_Messages = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>Every exception a script threw; the engine logs it and goes on, as Unity does.</summary>
        public static readonly List<Exception> Exceptions = new List<Exception>();
        /// <summary>Per-frame hooks of the other engine modules (tweens, timeline, animation).</summary>
        internal static event Action Updating, LateUpdating, Resetting;
        public static bool QuitRequested { get; internal set; }

        class InvokeEntry { public MonoBehaviour Owner; public string Method; public double Time; public float Repeat; }

        internal static void AddRoot(GameObject go) { if (!s_Roots.Contains(go)) s_Roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => s_Roots.Remove(go);
        public static GameObject[] Roots() => s_Roots.ToArray();
        public static IEnumerable<GameObject> AllSceneObjects()
        {
            var stack = new Stack<Transform>();
            var roots = Roots();
            for (int i = roots.Length - 1; i >= 0; i--) stack.Push(roots[i].transform);
            while (stack.Count > 0)
            {
                var t = stack.Pop();
                if (t.m_Destroyed) continue;
                yield return t.gameObject;
                for (int i = t.m_Children.Count - 1; i >= 0; i--) stack.Push(t.m_Children[i]);
            }
        }

        internal static void Register(Component c)
        {
            if (c is MonoBehaviour mb && !mb.m_Registered) { mb.m_Registered = true; s_Behaviours.Add(mb); }
        }

        // ---- lifecycle ----
        internal static void Wake(Component c)
        {
            if (!(c is Behaviour b)) return;
            if (!b.m_Awoken) { b.m_Awoken = true; Send(b, "Awake"); }
            if (b.m_GameObject.IsLive && b.enabled && !b.m_EnableCalled) Enable(b);
        }
        internal static void Activate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
            {
                if (!go.IsLive) return;
                if (!c.m_Destroyed) Wake(c);
            }
            foreach (var child in go.transform.m_Children.ToArray())
                if (child.gameObject.IsLive) Activate(child.gameObject);
        }
        internal static void Deactivate(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray())
                if (c is Behaviour b && b.m_EnableCalled) Disable(b, true);
            foreach (var child in go.transform.m_Children.ToArray())
                if (child.gameObject.m_ActiveSelf) Deactivate(child.gameObject);
        }
        static void Enable(Behaviour b)
        {
            b.m_EnableCalled = true;
            Send(b, "OnEnable");
            if (!b.m_Started && !s_PendingStart.Contains(b)) s_PendingStart.Add(b);
        }
        static void Disable(Behaviour b, bool stopCoroutines)
        {
            b.m_EnableCalled = false;
            Send(b, "OnDisable");
            if (stopCoroutines && b is MonoBehaviour mb) mb.StopAllCoroutines();
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.m_GameObject == null || !b.m_GameObject.IsLive || !b.m_Awoken) return;
            if (b.enabled && !b.m_EnableCalled) Enable(b);
            else if (!b.enabled && b.m_EnableCalled) Disable(b, false);
        }

        // ---- destruction ----
        internal static void QueueDestroy(Object obj, float delay = 0)
        {
            foreach (var e in s_DestroyQueue) if (ReferenceEquals(e.Key, obj)) return;
            s_DestroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.s_Time + delay));
        }
        internal static void DestroyNow(Object obj)
        {
            if (obj.m_Destroyed) return;
            if (obj is GameObject go)
            {
                if (go.IsLive) Deactivate(go);
                var parent = go.transform.parent;
                DestroyTree(go);
                if (parent != null) parent.m_Children.Remove(go.transform);
                RemoveRoot(go);
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not permitted.");
            else if (obj is Component c)
            {
                if (c is Behaviour b && b.m_EnableCalled) Disable(b, true);
                DestroyComponent(c);
                c.m_GameObject.m_Components.Remove(c);
            }
            else obj.m_Destroyed = true;
        }
        static void DestroyTree(GameObject go)
        {
            foreach (var c in go.m_Components.ToArray()) DestroyComponent(c);
            foreach (var child in go.transform.m_Children.ToArray()) DestroyTree(child.gameObject);
            go.m_Destroyed = true;
        }
        static void DestroyComponent(Component c)
        {
            if (c is Behaviour b && b.m_Awoken) Send(b, "OnDestroy");
            if (c is MonoBehaviour mb) { mb.StopAllCoroutines(); CancelInvoke(mb, null); }
            c.m_Destroyed = true;
        }

        // ---- coroutines and Invoke ----
        internal static void AddCoroutine(Coroutine co) => s_Coroutines.Add(co);
        static void StepCoroutines(bool endOfFrame)
        {
            foreach (var co in s_Coroutines.ToArray())
            {
                if (co.m_Done) continue;
                if (co.m_Owner.m_Destroyed) { co.Stop(); continue; }
                if (!endOfFrame || co.WaitsForEndOfFrame) co.Step();
            }
            s_Coroutines.RemoveAll(c => c.m_Done);
        }
        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float repeat) =>
            s_Invokes.Add(new InvokeEntry { Owner = mb, Method = method, Time = Time.s_Time + time, Repeat = repeat });
        internal static void CancelInvoke(MonoBehaviour mb, string method) =>
            s_Invokes.RemoveAll(e => e.Owner == (object)mb && (method == null || e.Method == method));
        static void RunInvokes()
        {
            foreach (var e in s_Invokes.ToArray())
            {
                if (e.Owner.m_Destroyed) { s_Invokes.Remove(e); continue; }
                if (Time.s_Time + 1e-6 < e.Time) continue;
                if (e.Repeat > 0) e.Time += e.Repeat; else s_Invokes.Remove(e);
                var m = FindMethod(e.Owner.GetType(), e.Method);
                if (m == null) { Debug.LogError($"Trying to Invoke method: {e.Owner.GetType().Name}.{e.Method} couldn't be called."); continue; }
                Call(m, e.Owner, null);
            }
        }

        // ---- messages ----
        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (s_Messages)
            {
                if (s_Messages.TryGetValue((type, name), out var m)) return m;
                for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                {
                    m = Array.Find(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly),
                        x => x.Name == name && !x.IsGenericMethod && x.GetParameters().Length <= 1);
                    if (m != null) break;
                }
                return s_Messages[(type, name)] = m;
            }
        }
        internal static void Send(Component c, string message, params object[] args)
        {
            var m = FindMethod(c.GetType(), message);
            if (m == null) return;
            if (m.GetParameters().Length != (args?.Length ?? 0)) return;
            var r = Call(m, c, args);
            if (message == "Start" && r is IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
        }
        static object Call(MethodInfo m, object target, object[] args)
        {
            try { return m.Invoke(target, args != null && args.Length == 0 ? null : args); }
            catch (TargetInvocationException ex) { LogException(ex.InnerException ?? ex); return null; }
        }
        internal static void LogException(Exception e)
        {
            Exceptions.Add(e);
            Debug.LogException(e);
        }

        // ---- the frame ----
        /// <summary>Runs one frame: Start, Update, coroutines, Invoke, LateUpdate, then end-of-frame destruction.</summary>
        public static void Step()
        {
            Time.Advance();
            RunStarts();
            s_Behaviours.RemoveAll(b => b.m_Destroyed);
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && !mb.m_Destroyed && mb.enabled && mb.m_GameObject.IsLive) Send(mb, "Update");
            Guard(Updating);
            StepCoroutines(false);
            RunInvokes();
            foreach (var mb in s_Behaviours.ToArray())
                if (mb.m_Started && !mb.m_Destroyed && mb.enabled && mb.m_GameObject.IsLive) Send(mb, "LateUpdate");
            Guard(LateUpdating);
            StepCoroutines(true);
            foreach (var e in s_DestroyQueue.ToArray())
                if (e.Value <= Time.s_Time + 1e-6) { s_DestroyQueue.Remove(e); DestroyNow(e.Key); }
            Input.EndFrame();
        }
        public static void Step(int frames) { for (int i = 0; i < frames && !QuitRequested; i++) Step(); }
        static void Guard(Action hook)
        {
            if (hook == null) return;
            foreach (Action a in hook.GetInvocationList())
                try { a(); } catch (Exception e) { LogException(e); }
        }
        static void RunStarts()
        {
            while (s_PendingStart.Count > 0)
            {
                var batch = s_PendingStart.ToArray();
                s_PendingStart.Clear();
                foreach (var b in batch)
                {
                    if (b.m_Destroyed || b.m_Started || !b.enabled || !b.m_GameObject.IsLive) continue;
                    b.m_Started = true;
                    Send(b, "Start");
                }
            }
        }

        /// <summary>Sends the application focus/pause message to every active script.</summary>
        public static void SendToAll(string message, params object[] args)
        {
            foreach (var mb in s_Behaviours.ToArray())
                if (!mb.m_Destroyed && mb.m_GameObject.IsLive) Send(mb, message, args);
        }

        /// <summary>Quits as Unity does: OnApplicationQuit, every object destroyed, PlayerPrefs saved.</summary>
        public static void Quit()
        {
            SendToAll("OnApplicationQuit");
            foreach (var go in Roots()) DestroyNow(go);
            PlayerPrefs.Save();
            QuitRequested = true;
        }

        /// <summary>Throws the whole world away (tests start every run from nothing).</summary>
        public static void Reset()
        {
            foreach (var go in Roots()) { try { DestroyNow(go); } catch (Exception e) { Exceptions.Add(e); } }
            s_Roots.Clear(); s_Behaviours.Clear(); s_PendingStart.Clear(); s_Coroutines.Clear();
            s_DestroyQueue.Clear(); s_Invokes.Clear(); Exceptions.Clear();
            Time.Reset(); Input.EndFrame(); Resources.Reset(); PlayerPrefs.Reload();
            QuitRequested = false;
            Guard(Resetting);
        }
    }

    public static class Time
    {
        internal static double s_Time, s_Unscaled;
        public static float timeScale { get; set; } = 1;
        public static float deltaTime => Engine.FrameTime * timeScale;
        /// <summary>
        /// This is fixed at 1/30 second, unlike Unity, where it is the measured real frame time.
        /// </summary>
        public static float unscaledDeltaTime => Engine.FrameTime;
        public static float time => (float)s_Time;
        /// <summary>
        /// This counts stepped frames at 1/30 second each, not wall-clock time as in Unity, so 90
        /// steps read 3 seconds however long they took.
        /// </summary>
        public static float realtimeSinceStartup => (float)s_Unscaled;
        public static int frameCount { get; private set; }
        /// <summary>
        /// Each frame adds deltaTime to time and 1/30 to unscaled time, so at timeScale 0.5 thirty
        /// steps give time 0.5 and realtimeSinceStartup 1.
        /// </summary>
        internal static void Advance() { frameCount++; s_Time += deltaTime; s_Unscaled += Engine.FrameTime; }
        internal static void Reset() { s_Time = s_Unscaled = 0; frameCount = 0; timeScale = 1; }
    }
}
