// The engine's player loop (the stand-in's own entry): one Step() runs one frame of the engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    /// <summary>Runs frames: Start (pending), PreUpdate, Update, Invoke, coroutines, LateUpdate,
    /// PostLateUpdate, WaitForEndOfFrame coroutines, then end-of-frame destruction.</summary>
    public static partial class EngineLoop
    {
        static EngineLoop() { Encoding.RegisterProvider(CodePagesEncodingProvider.Instance); }

        /// <summary>Scene name of the objects kept by DontDestroyOnLoad.</summary>
        public const string DontDestroyScene = "DontDestroyOnLoad";
        /// <summary>Name of the scene that is active at start and after Reset.</summary>
        public const string FirstScene = "Main";
        /// <summary>The scene new objects go to.</summary>
        public static string ActiveScene = FirstScene;
        /// <summary>Set by Application.Quit(); the player stops stepping.</summary>
        public static bool QuitRequested;

        internal static readonly List<GameObject> s_all = new List<GameObject>();
        static readonly List<MonoBehaviour> s_behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> s_pendingStart = new List<MonoBehaviour>();
        static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
        static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
        static readonly List<KeyValuePair<Object, double>> s_destroy = new List<KeyValuePair<Object, double>>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> s_methods = new Dictionary<(Type, string, bool), MethodInfo>();
        static bool s_inEndOfFrame;
        const double Eps = 1e-6;

        class InvokeEntry { public MonoBehaviour b; public string name; public double due; public float rate; }

        /// <summary>Every live GameObject in a scene (prefab assets aside), in creation order.</summary>
        public static IReadOnlyList<GameObject> AllObjects { get { return s_all; } }
        /// <summary>The live root objects of a scene, in creation order.</summary>
        public static List<GameObject> RootObjects(string scene)
        {
            return s_all.FindAll(g => g.transform.m_parent is null && g.m_scene == scene);
        }

        /// <summary>Each frame after Start and before Update (e.g. physics, input).</summary>
        public static event Action PreUpdate;
        /// <summary>Each frame after LateUpdate (e.g. rendering checks, tweens' late work).</summary>
        public static event Action PostLateUpdate;
        /// <summary>Raised by Reset after every object is gone: other areas clear their own state.</summary>
        public static event Action Resetting;

        public static void Step()
        {
            Time.Advance();
            RunStarts();
            PreUpdate?.Invoke();
            SendToStarted("Update");
            RunInvokes();
            foreach (var co in s_coroutines.ToArray())
            {
                if (co.m_done || co.m_frame >= Time.frameCount || co.m_wait is WaitForEndOfFrame || co.m_wait is Coroutine) continue;
                if (co.m_wait is WaitForSeconds && Time.timeAsDouble + Eps < co.m_resumeAt) continue;
                if (co.m_wait is IKeepWaiting k && k.keepWaiting) continue;
                Advance(co);
            }
            SendToStarted("LateUpdate");
            PostLateUpdate?.Invoke();
            s_inEndOfFrame = true;
            try
            {
                foreach (var co in s_coroutines.ToArray())
                    if (!co.m_done && co.m_wait is WaitForEndOfFrame && !(co.m_frame == Time.frameCount && co.m_yieldInEndOfFrame)) Advance(co);
            }
            finally { s_inEndOfFrame = false; }
            // Scheduled destruction comes due only here, after LateUpdate and the end-of-frame
            // coroutines, so an object scheduled during Update still gets LateUpdate and stays in
            // AllObjects until then, whereas Unity completes it after the Update loop and before
            // rendering.
            foreach (var d in s_destroy.ToArray())
                if (d.Value <= Time.timeAsDouble + Eps) { s_destroy.Remove(d); if (d.Key) DestroyNow(d.Key); }
        }

        static void SendToStarted(string message)
        {
            foreach (var b in s_behaviours.ToArray())
                if (b.m_started && b.m_enabled && !b.m_destroyed && b.gameObject.activeInHierarchy) Send(b, message, null);
        }

        /// <summary>Destroys every object (with OnDisable/OnDestroy), clears scenes, coroutines, invokes,
        /// log listeners and the quit flag, puts time back to 0, then raises Resetting.</summary>
        public static void Reset()
        {
            Application.ClearLogListeners();
            foreach (var g in s_all.ToArray()) if (g && g.transform.m_parent is null) DestroyNow(g);
            s_all.Clear(); s_behaviours.Clear(); s_pendingStart.Clear(); s_coroutines.Clear(); s_invokes.Clear(); s_destroy.Clear();
            QuitRequested = false;
            ActiveScene = FirstScene;
            Time.ResetTime();
            Resetting?.Invoke();
        }

        // ---- objects and messages ----
        internal static void Register(GameObject g)
        {
            s_all.Add(g);
            foreach (var c in g.m_components) if (c is MonoBehaviour b) { s_behaviours.Add(b); s_pendingStart.Add(b); }
        }

        internal static void ComponentAdded(Component c)
        {
            GameObject g = c.gameObject;
            if (g.m_prefab) return;
            if (c is MonoBehaviour b) { s_behaviours.Add(b); s_pendingStart.Add(b); }
            if (!g.m_activeFired || !g.activeInHierarchy) return;
            c.m_awoken = true;
            Send(c, "Awake", null);
            if (c is Behaviour be && be.m_enabled && !c.m_destroyed && g.activeInHierarchy) Send(c, "OnEnable", null);
        }

        /// <summary>Announces a change of activeInHierarchy to go and its subtree (Awake/OnEnable or OnDisable).</summary>
        internal static void RefreshActive(GameObject go)
        {
            if (go.m_prefab || go.m_destroyed) return;
            bool now = go.activeInHierarchy;
            if (now == go.m_activeFired) return;
            go.m_activeFired = now;
            foreach (var c in go.m_components.ToArray())
            {
                if (go.activeInHierarchy != now) return;
                if (c.m_destroyed) continue;
                if (now)
                {
                    if (!c.m_awoken) { c.m_awoken = true; Send(c, "Awake", null); }
                    if (c is Behaviour b && b.m_enabled && !c.m_destroyed && go.activeInHierarchy) Send(c, "OnEnable", null);
                }
                else
                {
                    if (c.m_awoken && c is Behaviour b && b.m_enabled) Send(c, "OnDisable", null);
                    if (c is MonoBehaviour m) StopCoroutines(m, x => true);
                }
            }
            foreach (var child in go.transform.m_children.ToArray()) RefreshActive(child.gameObject);
        }

        /// <summary>Calls a message (private methods too) with 0 or 1 parameter; false when there is none.</summary>
        internal static bool Send(Component c, string method, object arg)
        {
            Call(c, method, arg, arg != null, out bool found);
            return found;
        }

        internal static object Call(object target, string method, object arg, bool withArg, out bool found)
        {
            MethodInfo m = Find(target.GetType(), method, withArg);
            found = m != null;
            if (m == null) return null;
            try
            {
                return m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return null;
        }

        static MethodInfo Find(Type type, string name, bool withArg)
        {
            var key = (type, name, withArg);
            if (s_methods.TryGetValue(key, out var found)) return found;
            MethodInfo best = null;
            for (Type t = type; t != null && best == null && t != typeof(Object); t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name != name || n > 1 || m.IsGenericMethodDefinition) continue;
                    if (best == null || (n == 1) == withArg) best = m;
                }
            return s_methods[key] = best;
        }

        // ---- coroutines ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!owner || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { m_owner = owner, m_routine = routine, m_methodName = methodName };
            co.m_stack.Push(routine);
            s_coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            while (!co.m_done)
            {
                IEnumerator top = co.m_stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Finish(co); return; }
                if (co.m_done) return;
                if (!moved)
                {
                    co.m_stack.Pop();
                    if (co.m_stack.Count == 0) { Finish(co); return; }
                    continue;
                }
                object y = top.Current;
                co.m_frame = Time.frameCount;
                co.m_yieldInEndOfFrame = s_inEndOfFrame;
                co.m_wait = y;
                if (y is IKeepWaiting k) { if (k.keepWaiting) return; continue; }
                if (y is IEnumerator e) { co.m_stack.Push(e); continue; }
                if (y is Coroutine c) { if (c.m_done) continue; return; }
                if (y is WaitForSeconds w) co.m_resumeAt = Time.timeAsDouble + w.m_Seconds;
                return;
            }
        }

        static void Finish(Coroutine co)
        {
            co.m_done = true;
            co.m_stack.Clear();
            s_coroutines.Remove(co);
            foreach (var w in s_coroutines.ToArray()) if (w.m_wait == co && !w.m_done) Advance(w);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in s_coroutines.ToArray())
                if (co.m_owner == (object)owner && !co.m_done && which(co)) Finish(co);
        }

        // ---- Invoke ----
        internal static void AddInvoke(MonoBehaviour b, string name, float delay, float rate)
        {
            s_invokes.Add(new InvokeEntry { b = b, name = name, due = Time.timeAsDouble + delay, rate = rate });
        }

        internal static void CancelInvoke(MonoBehaviour b, string name)
        {
            s_invokes.RemoveAll(i => i.b == (object)b && (name == null || i.name == name));
        }

        static void RunInvokes()
        {
            foreach (var i in s_invokes.ToArray())
            {
                if (!s_invokes.Contains(i) || i.due > Time.timeAsDouble + Eps) continue;
                if (!i.b) { s_invokes.Remove(i); continue; }
                if (i.rate < 0) s_invokes.Remove(i);
                else i.due = i.rate > 0 ? i.due + i.rate : Time.timeAsDouble + Time.deltaTime;
                Call(i.b, i.name, null, false, out bool found);
                if (!found) Debug.LogError("Trying to Invoke method: " + i.b.GetType().Name + "." + i.name + " couldn't be called.");
            }
        }

        // ---- Start ----
        static void RunStarts()
        {
            bool any = true;
            while (any)
            {
                any = false;
                foreach (var b in s_pendingStart.ToArray())
                {
                    if (b.m_destroyed) { s_pendingStart.Remove(b); continue; }
                    if (!b.m_awoken || !b.m_enabled || !b.gameObject.activeInHierarchy) continue;
                    s_pendingStart.Remove(b);
                    b.m_started = true;
                    any = true;
                    if (Call(b, "Start", null, false, out _) is IEnumerator e) StartCoroutine(b, e, null);
                }
            }
        }

        // ---- destruction ----
        internal static void ScheduleDestroy(Object obj, float delay)
        {
            s_destroy.Add(new KeyValuePair<Object, double>(obj, Time.timeAsDouble + delay));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is GameObject go)
            {
                var tree = go.GetComponentsInChildren<Transform>(true);
                if (!go.m_prefab)
                {
                    foreach (var t in tree)
                        foreach (var c in t.gameObject.m_components.ToArray())
                            if (c.m_awoken && !c.m_destroyed && c is Behaviour b && b.m_enabled && t.gameObject.m_activeFired) Send(c, "OnDisable", null);
                    foreach (var t in tree)
                        foreach (var c in t.gameObject.m_components.ToArray())
                            if (c.m_awoken && !c.m_destroyed) Send(c, "OnDestroy", null);
                }
                foreach (var t in tree)
                {
                    foreach (var c in t.gameObject.m_components) Forget(c);
                    t.gameObject.m_destroyed = true;
                    t.gameObject.m_activeFired = false;
                    s_all.Remove(t.gameObject);
                }
                go.transform.SetParentRaw(null);
            }
            else if (obj is Transform)
                Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (obj is Component c)
            {
                if (c.m_awoken && c is Behaviour b && b.m_enabled && c.gameObject.m_activeFired) Send(c, "OnDisable", null);
                if (c.m_awoken) Send(c, "OnDestroy", null);
                Forget(c);
                c.gameObject.m_components.Remove(c);
            }
            else obj.m_destroyed = true;
        }

        static void Forget(Component c)
        {
            c.m_destroyed = true;
            if (c is MonoBehaviour b)
            {
                StopCoroutines(b, x => true);
                CancelInvoke(b, null);
                s_behaviours.Remove(b);
                s_pendingStart.Remove(b);
            }
        }
    }
}
