// Stand-in for Unity: the player loop (lifecycle messages, Invoke, coroutines, deferred Destroy, main-thread context) and Time.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        internal static float unscaledTime;
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        internal static float fixedTime;
        /// <summary>
        /// Unity exposes maximumDeltaTime as a public settable property, default about 0.333; here
        /// it is a fixed internal constant, so a frame's delta can never exceed one third of a
        /// second, whatever a game sets.
        /// </summary>
        internal const float maximumDeltaTime = 1f / 3f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup => (float)Loop.clock.Elapsed.TotalSeconds;
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner; internal string method;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object waiting; internal float resumeAt; internal int yieldFrame; internal bool done;
    }
    public class AsyncOperation : YieldInstruction
    {
        internal volatile bool done;
        public bool isDone => done;
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        internal void Complete() { progress = 1f; done = true; }
    }

    internal static class Loop
    {
        internal sealed class InvokeEntry { public MonoBehaviour owner; public string method; public float time, repeat; }
        sealed class MainContext : SynchronizationContext
        {
            readonly ConcurrentQueue<(SendOrPostCallback, object)> queue = new ConcurrentQueue<(SendOrPostCallback, object)>();
            public override void Post(SendOrPostCallback d, object state) => queue.Enqueue((d, state));
            /// <summary>
            /// Send runs the callback at once on whatever thread calls it, whereas Unity's context
            /// queues calls from other threads to the main thread and blocks until they finish, so
            /// code relying on that marshalling runs off the main thread here.
            /// </summary>
            public override void Send(SendOrPostCallback d, object state) => d(state);
            public override SynchronizationContext CreateCopy() => this;
            public void Run() { for (int n = queue.Count; n > 0 && queue.TryDequeue(out var w); n--) Guard(() => w.Item1(w.Item2)); }
            public void Clear() => queue.Clear();
        }

        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<MonoBehaviour> active = new List<MonoBehaviour>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<(Object obj, float time)> destroys = new List<(Object, float)>();
        static readonly MainContext context = new MainContext();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static float fixedAcc;
        static double lastFrame;

        internal static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); active.Clear(); invokes.Clear(); coroutines.Clear(); destroys.Clear(); context.Clear();
            Time.deltaTime = Time.unscaledDeltaTime = 0; // Time.time 同引擎一样自启动起只增不减 (游戏用它记冷却)
            Time.timeScale = 1; fixedAcc = 0; lastFrame = clock.Elapsed.TotalSeconds;
        }

        internal static void Guard(Action a)
        {
            try { a(); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e); }
            catch (Exception e) { Debug.LogException(e); }
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            lock (methods)
            {
                if (methods.TryGetValue((type, name), out var m)) return m;
                for (var t = type; t != null && m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(x => x.Name == name && x.GetParameters().Length <= 1).OrderBy(x => x.GetParameters().Length).FirstOrDefault();
                return methods[(type, name)] = m;
            }
        }

        internal static void Send(Component c, string name, object arg = null)
        {
            var m = FindMethod(c.GetType(), name);
            if (m == null) return;
            Guard(() =>
            {
                var r = m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg });
                if (r is IEnumerator e && c is MonoBehaviour mb && mb.gameObject.activeInHierarchy) StartCoroutine(mb, e, null);
            });
        }

        internal static void Activate(GameObject g)
        {
            foreach (var o in g.SelfAndDescendants(false).ToArray())
                foreach (var c in o.components.ToArray()) if (o.activeInHierarchy) Activate(c);
        }
        internal static void Activate(Component c)
        {
            if (c.destroyed) return;
            if (!c.awoken) { c.awoken = true; if (c is MonoBehaviour) Send(c, "Awake"); }
            if (c is Behaviour b && b.enabledField && !b.enabledCalled && !b.destroyed && b.gameObject.activeInHierarchy) Enable(b);
        }
        internal static void Enable(Behaviour b)
        {
            b.enabledCalled = true;
            b.EngineEnable();
            if (b is MonoBehaviour mb) { active.Add(mb); Send(mb, "OnEnable"); }
        }
        internal static void Disable(Behaviour b)
        {
            b.enabledCalled = false;
            if (b is MonoBehaviour mb) { active.Remove(mb); Send(mb, "OnDisable"); }
        }
        internal static void Deactivate(GameObject g)
        {
            foreach (var o in g.SelfAndDescendants(true).ToArray())
                foreach (var c in o.components.ToArray())
                {
                    if (c is Behaviour b && b.enabledCalled) Disable(b);
                    foreach (var co in coroutines) if (co.owner == c) co.done = true;
                }
        }

        internal static void ScheduleDestroy(Object o, float t) => destroys.Add((o, Time.time + t));
        internal static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                var all = g.SelfAndDescendants(true).ToArray();
                if (g.activeInHierarchy) Deactivate(g);
                foreach (var x in all) foreach (var c in x.components.ToArray()) if (c.awoken && c is MonoBehaviour) Send(c, "OnDestroy");
                if (g.transform.parentField != null) g.transform.parentField.children.Remove(g.transform); else roots.Remove(g);
                foreach (var x in all) { x.destroyed = true; foreach (var c in x.components) Forget(c); }
            }
            else if (o is Transform t) DestroyNow(t.gameObject);
            else if (o is Component c)
            {
                if (c is Behaviour b && b.enabledCalled) Disable(b);
                if (c.awoken && c is MonoBehaviour) Send(c, "OnDestroy");
                c.gameObject?.components.Remove(c);
                Forget(c);
            }
            else o.destroyed = true;
        }
        static void Forget(Component c)
        {
            c.destroyed = true;
            if (c is MonoBehaviour mb) { active.Remove(mb); invokes.RemoveAll(i => i.owner == mb); foreach (var co in coroutines) if (co.owner == mb) co.done = true; }
        }

        internal static IEnumerable<GameObject> LiveObjects(bool includeInactive) => roots.ToArray().SelectMany(r => r.SelfAndDescendants(includeInactive));
        internal static IEnumerable<Object> AllObjects(bool includeInactive) => LiveObjects(includeInactive).SelectMany(g => g.components.Cast<Object>().Prepend(g)).Where(o => !o.destroyed);

        internal static void AddInvoke(MonoBehaviour owner, string method, float t, float repeat)
        {
            if (FindMethod(owner.GetType(), method) == null) { Debug.LogError("Trying to Invoke method: " + owner.GetType().Name + "." + method + " couldn't be called."); return; }
            invokes.Add(new InvokeEntry { owner = owner, method = method, time = Time.time + t, repeat = repeat });
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string method)
        {
            var c = new Coroutine { owner = owner, method = method };
            c.stack.Push(e);
            coroutines.Add(c);
            Step(c);
            return c;
        }
        static void Step(Coroutine c)
        {
            try
            {
                while (!c.done)
                {
                    var top = c.stack.Peek();
                    if (!top.MoveNext())
                    {
                        c.stack.Pop();
                        if (c.stack.Count == 0) c.done = true;
                        continue;
                    }
                    var cur = top.Current;
                    if (cur is IEnumerator inner) { c.stack.Push(inner); continue; }
                    c.waiting = cur; c.yieldFrame = Time.frameCount;
                    if (cur is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                    return;
                }
            }
            catch (Exception e) { c.done = true; Debug.LogException(e); }
        }
        static bool Ready(Coroutine c, bool endOfFrame)
        {
            switch (c.waiting)
            {
                case WaitForEndOfFrame _: return endOfFrame;
                case WaitForSeconds _: return !endOfFrame && Time.time >= c.resumeAt;
                case AsyncOperation op: return !endOfFrame && op.isDone;
                case Coroutine other: return !endOfFrame && other.done;
                default: return !endOfFrame && Time.frameCount > c.yieldFrame;
            }
        }
        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray()) if (!c.done && Ready(c, endOfFrame)) Step(c);
            coroutines.RemoveAll(c => c.done);
        }

        static void Each(string message)
        {
            foreach (var mb in active.ToArray())
                if (mb.enabledCalled && mb.started && !mb.destroyed) Send(mb, message);
        }

        internal static void UseContext() => SynchronizationContext.SetSynchronizationContext(context);

        internal static void Frame()
        {
            var saved = SynchronizationContext.Current;
            SynchronizationContext.SetSynchronizationContext(context);
            try
            {
                double now = clock.Elapsed.TotalSeconds;
                float dt = (float)Math.Min(Math.Max(now - lastFrame, 0), Time.maximumDeltaTime);
                lastFrame = now;
                Time.unscaledDeltaTime = dt; Time.unscaledTime += dt;
                Time.deltaTime = dt * Time.timeScale; Time.time += Time.deltaTime;
                Time.frameCount++;
                Input.BeginFrame();
                SceneManagement.SceneManager.ProcessPending();
                context.Run();
                foreach (var mb in active.ToArray())
                    if (!mb.started && mb.enabledCalled && !mb.destroyed) { mb.started = true; Send(mb, "Start"); }
                fixedAcc += Time.deltaTime;
                // At most five FixedUpdate steps run per frame and any surplus stays in fixedAcc
                // for later frames. Unlike Unity, Time.time and Time.deltaTime are not switched to
                // fixedTime and fixedDeltaTime during these calls, so FixedUpdate sees the frame's
                // values.
                for (int i = 0; fixedAcc >= Time.fixedDeltaTime && i < 5; i++) { fixedAcc -= Time.fixedDeltaTime; Time.fixedTime += Time.fixedDeltaTime; Each("FixedUpdate"); }
                Each("Update");
                foreach (var inv in invokes.ToArray())
                {
                    if (!invokes.Contains(inv) || Time.time < inv.time) continue;
                    if (inv.repeat >= 0) inv.time += Math.Max(inv.repeat, 0.001f); else invokes.Remove(inv);
                    if (!inv.owner.destroyed) Send(inv.owner, inv.method);
                }
                RunCoroutines(false);
                Each("LateUpdate");
                RunCoroutines(true);
                foreach (var d in destroys.ToArray()) if (d.time <= Time.time) { destroys.Remove(d); DestroyNow(d.obj); }
            }
            finally { SynchronizationContext.SetSynchronizationContext(saved); }
        }
    }
}
