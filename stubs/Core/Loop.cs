// Stand-in for the engine's frame loop, time and coroutines: a plain version written from what src/ calls, driven by the host.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public sealed class WaitForSeconds { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float until;
        internal int frame;
        internal bool done;
    }

    // The host's side: runs frames in the engine's order and clears the scene between runs.
    public static class EngineHost
    {
        internal class Invocation { public MonoBehaviour target; public string method; public float due, rate; public bool cancelled; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<(Object obj, float due)> pendingDestroy = new List<(Object, float)>();
        static readonly Dictionary<(Type, string, bool), MethodInfo> methods = new Dictionary<(Type, string, bool), MethodInfo>();

        // Exceptions thrown by scripts during the loop (also logged with Debug.LogError).
        public static readonly List<Exception> Errors = new List<Exception>();

        public static void Frame(float deltaTime = 1f / 60)
        {
            Time.frameCount++;
            // Awake runs here at the start of the next Frame for objects created or activated
            // since the last one; Unity runs Awake at once on Instantiate, AddComponent or
            // activation.
            for (int pass = 0; pass < 100; pass++)
            {
                bool any = false;
                foreach (Component c in Snapshot())
                {
                    if (c.awoken || c.destroyed || !c.gameObject.activeInHierarchy) continue;
                    any = true;
                    c.awoken = true;
                    if (!(c is MonoBehaviour mb)) continue;
                    Message(mb, "Awake");
                    if (Live(mb)) Message(mb, "OnEnable");
                }
                if (!any) break;
            }
            foreach (Component c in Snapshot())
                if (c is MonoBehaviour mb && mb.awoken && !mb.started && Live(mb))
                {
                    mb.started = true;
                    if (Message(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
                }

            Time.unscaledDeltaTime = deltaTime;
            Time.deltaTime = deltaTime * Time.timeScale;
            Time.time += Time.deltaTime;

            foreach (Invocation i in invokes.ToArray())
                while (!i.cancelled && i.due <= Time.time)
                {
                    if (i.target.destroyed) { Cancel(i); break; }
                    if (i.rate > 0) i.due += i.rate; else Cancel(i);
                    if (!Call(i.target, i.method, null, false, out _)) Debug.LogError("Trying to Invoke method: " + i.target.GetType().Name + "." + i.method + " couldn't be called.");
                }

            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy) { Stop(c); continue; }
                if (c.frame == Time.frameCount) continue;
                // Coroutines resume here before FixedUpdate and Update; Unity resumes yield null
                // and WaitForSeconds after Update, just before LateUpdate.
                if (c.wait is WaitForSeconds ? Time.time >= c.until : c.wait is Coroutine w ? w.done : true) Step(c);
            }

            if (Time.deltaTime > 0)
            {
                // Here FixedUpdate runs once per frame, with fixedDeltaTime set to this frame's
                // scaled delta, unlike Unity, which runs as many constant-length fixed steps as
                // the elapsed time needs.
                Time.fixedDeltaTime = Time.deltaTime;
                foreach (Component c in Snapshot()) if (Live(c)) Guard(() => c.EngineFixedUpdate(Time.fixedDeltaTime));
                Phase("FixedUpdate");
            }
            foreach (Component c in Snapshot()) if (Live(c)) Guard(() => c.EngineUpdate(Time.deltaTime, Time.unscaledDeltaTime));
            Phase("Update");
            // Here OnAnimatorIK goes once per frame, with layer 0, to each started script beside
            // an enabled Animator; Unity sends it per layer, and only where IK Pass is enabled.
            foreach (Component c in Snapshot()) if (c is MonoBehaviour mb && mb.started && Live(mb) && c.GetComponent<Animator>() is Animator a && a.enabled) Call(mb, "OnAnimatorIK", 0, true, out _);
            Phase("LateUpdate");

            for (int pass = 0; pass < 100; pass++)
            {
                var due = pendingDestroy.FindAll(p => p.due <= Time.time);
                if (due.Count == 0) break;
                pendingDestroy.RemoveAll(p => p.due <= Time.time);
                foreach (var p in due) DestroyNow(p.obj);
            }
        }

        public static void Run(float seconds, float step = 1f / 60)
        {
            int n = (int)Math.Floor(seconds / step + 1e-4);
            for (int i = 0; i < n; i++) Frame(step);
            if (seconds - n * step > 1e-5f) Frame(seconds - n * step);
        }

        // Destroys everything at once (with OnDisable/OnDestroy) and resets the clock, the loop's lists and Errors.
        public static void Clear()
        {
            foreach (GameObject go in objects.ToArray()) if (go.transform.parentRef is null) DestroyNow(go);
            objects.Clear(); invokes.Clear(); coroutines.Clear(); pendingDestroy.Clear(); Errors.Clear(); Resources.cache.Clear();
            Time.time = Time.deltaTime = Time.unscaledDeltaTime = 0;
            Time.fixedDeltaTime = 0.02f; Time.timeScale = 1; Time.frameCount = 0;
        }

        static List<Component> Snapshot()
        {
            var r = new List<Component>();
            foreach (GameObject go in objects.ToArray()) r.AddRange(go.components);
            return r;
        }

        static bool Live(Component c) => !c.destroyed && c.gameObject.activeInHierarchy && (!(c is Behaviour b) || b.enabled);

        static void Phase(string message)
        {
            foreach (Component c in Snapshot()) if (c is MonoBehaviour mb && mb.started && Live(mb)) Message(mb, message);
        }

        static void Guard(Action a) { try { a(); } catch (Exception e) { Report(e); } }

        static void Report(Exception e) { Errors.Add(e); Debug.LogError(e); }

        internal static object Message(Component c, string name) { Call(c, name, null, false, out object r); return r; }

        // Calls a script method by name (private too, on the type and its bases); false when there is none.
        internal static bool Call(Component c, string name, object arg, bool sendArg, out object result)
        {
            result = null;
            var key = (c.GetType(), name, sendArg);
            if (!methods.TryGetValue(key, out MethodInfo m))
            {
                for (Type t = c.GetType(); m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                    foreach (MethodInfo mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (mi.Name == name && !mi.IsGenericMethodDefinition && (mi.GetParameters().Length == 0 || (sendArg && mi.GetParameters().Length == 1))) { m = mi; break; }
                methods[key] = m;
            }
            if (m == null) return false;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = ps.Length == 0 ? null : new[] { arg ?? (ps[0].ParameterType.IsValueType ? Activator.CreateInstance(ps[0].ParameterType) : null) };
            try { result = m.Invoke(c, args); }
            catch (Exception e) { Report(e is TargetInvocationException t ? t.InnerException : e); }
            return true;
        }

        internal static void Cancel(Invocation i) { i.cancelled = true; invokes.Remove(i); }

        internal static void Stop(Coroutine c) { c.done = true; coroutines.Remove(c); }

        // Runs a coroutine to its next yield; a yielded IEnumerator runs to its end before the outer one resumes.
        internal static void Step(Coroutine c)
        {
            c.frame = Time.frameCount;
            while (!c.done)
            {
                IEnumerator top = c.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Report(e); break; }
                if (c.done) return;
                if (!moved) { c.stack.Pop(); if (c.stack.Count == 0) break; continue; }
                object y = top.Current;
                if (y is IEnumerator inner) { c.stack.Push(inner); continue; }
                c.wait = y;
                if (y is WaitForSeconds ws) c.until = Time.time + ws.seconds;
                return;
            }
            Stop(c);
        }

        // Runs a change that may switch objects under root on or off, then sends OnEnable/OnDisable to awake scripts.
        internal static void ChangeActivation(Transform root, Action change)
        {
            var before = new List<(GameObject, bool)>();
            Gather(root, before);
            change();
            foreach (var (go, was) in before)
            {
                bool now = go.activeInHierarchy;
                if (was == now) continue;
                foreach (Component c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed) continue;
                    if (mb.awoken && mb.enabled) Message(mb, now ? "OnEnable" : "OnDisable");
                    if (!now) mb.StopAllCoroutines();
                }
            }
        }

        static void Gather(Transform t, List<(GameObject, bool)> list)
        {
            list.Add((t.gameObject, t.gameObject.activeInHierarchy));
            foreach (Transform c in t.children) Gather(c, list);
        }

        internal static void DestroyNow(Object o)
        {
            if (o is null || o.destroyed) return;
            if (o is GameObject go)
            {
                DestroyTree(go, go.activeInHierarchy);
                go.transform.parentRef?.children.Remove(go.transform);
            }
            else if (o is Transform) Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead.");
            else if (o is Component c)
            {
                DestroyComponent(c, c.gameObject.activeInHierarchy);
                c.gameObject.components.Remove(c);
            }
            else o.destroyed = true;
        }

        static void DestroyComponent(Component c, bool active)
        {
            if (c is MonoBehaviour mb && mb.awoken)
            {
                if (active && mb.enabled) Message(mb, "OnDisable");
                Message(mb, "OnDestroy");
            }
            c.destroyed = true;
        }

        static void DestroyTree(GameObject go, bool active)
        {
            foreach (Component c in go.components.ToArray()) if (!(c is Transform)) DestroyComponent(c, active);
            foreach (Transform t in go.transform.children.ToArray()) DestroyTree(t.gameObject, active && t.gameObject.activeSelf);
            go.transform.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }
    }
}
