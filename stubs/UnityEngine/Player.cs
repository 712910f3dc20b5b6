// Stand-in for the Unity engine: the host API (Player) that plays the engine's loop, and the world it runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public static class Player
    {
        public static readonly Dictionary<int, Action> Scenes = new Dictionary<int, Action>();
        public static readonly Dictionary<int, string> SceneNames = new Dictionary<int, string>();
        public static readonly Dictionary<string, GameObject> Prefabs = new Dictionary<string, GameObject>();
        public static readonly List<string> Log = new List<string>(), NativeCalls = new List<string>(), OpenedUrls = new List<string>();
        public static bool Quit;

        public static void Reset(string dataFolder)
        {
            foreach (var go in World.objects) { go.destroyed = true; foreach (var c in go.components) c.destroyed = true; }
            World.objects.Clear(); World.coroutines.Clear(); World.invokes.Clear(); World.destroyQueue.Clear();
            World.pendingScene = -1; World.pendingOp = null; World.loading = false;
            Physics.Reset();
            Time.Reset(); Input.Reset(); Screen.Reset();
            Log.Clear(); NativeCalls.Clear(); OpenedUrls.Clear(); Quit = false;
            Scenes.Clear(); SceneNames.Clear(); Prefabs.Clear();
            Application.Reset(dataFolder);
            PlayerPrefs.Load();
        }

        public static void ScreenSize(int width, int height) { Screen.w = width; Screen.h = height; }
        public static Vector3 Acceleration { get => Input.accel; set => Input.accel = value; }

        // Runs build like a scene being loaded: every object it makes exists, fields set, before any Awake/OnEnable.
        public static void Build(Action build)
        {
            bool outer = !World.loading;
            World.loading = true;
            try { build(); }
            finally { if (outer) World.loading = false; }
            if (outer) foreach (var go in World.objects.ToArray()) if (go.transform.parentT is null && !go.destroyed) go.RefreshTree();
        }

        public static void Step(float dt = 1f / 60f) => World.Frame(dt);
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60f); i > 0; i--) World.Frame(1f / 60f);
        }

        // Finger 0 is also the mouse; the state holds until changed, Step turns it into the frame's input.
        public static void Press(Vector3 screen, int finger = 0) { Input.hostDown[finger] = true; Input.hostPos[finger] = screen; }
        public static void Release(Vector3 screen, int finger = 0) { Input.hostDown[finger] = false; Input.hostPos[finger] = screen; }
        public static void Key(KeyCode key)
        {
            Input.hostKeys.Add(key); Step();
            Input.hostKeys.Remove(key); Step();
        }
        // Presses over the target on one frame and releases on the next.
        public static void Tap(Camera camera, GameObject target)
        {
            Vector3 p = target.transform.position;
            if (target.GetComponent<BoxCollider>() is BoxCollider b) p = target.transform.TransformPoint(b.center);
            else if (target.GetComponent<BoxCollider2D>() is BoxCollider2D b2) p = target.transform.TransformPoint(new Vector3(b2.offset.x, b2.offset.y, 0f));
            Vector3 s = camera.WorldToScreenPoint(p);
            s = new Vector3(s.x, s.y, 0f);
            Press(s); Step();
            Release(s); Step();
        }
        public static void Pause(bool paused)
        {
            foreach (var b in World.Behaviours()) if (b.awoken && b.gameObject.activeInHierarchy) World.Send(b, "OnApplicationPause", paused);
        }

        internal static bool IsPrefab(GameObject go)
        {
            if (Prefabs.Count > 0) foreach (var p in Prefabs.Values) if (ReferenceEquals(p, go)) return true;
            return false;
        }
    }

    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<(Object obj, float at)> destroyQueue = new List<(Object, float)>();
        internal static int pendingScene = -1, fixedStep;   // fixedStep counts fixed steps and frame ends (for WaitFor* order)
        internal static AsyncOperation pendingOp;
        internal static bool loading;

        internal sealed class Invocation { internal MonoBehaviour owner; internal string method; internal float at, repeat; }

        internal static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var go in objects)
                if (!go.destroyed) foreach (var c in go.components) if (c is MonoBehaviour mb) list.Add(mb);
            return list;
        }

        // One frame: Start, fixed steps with physics, Update, coroutines, Invoke, LateUpdate, end of frame.
        internal static void Frame(float dt)
        {
            Time.Advance(dt);
            Input.BeginFrame();
            RunStarts();
            // Fixed steps catch up with the whole elapsed time, with no cap like Unity's
            // Time.maximumDeltaTime, so one long dt runs every fixed step it covers within a
            // single frame.
            while (Time.fixedTime_ + Time.fixedDeltaTime <= Time.time_ + 1e-6f)
            {
                Time.fixedTime_ += Time.fixedDeltaTime;
                Time.inFixed = true;
                fixedStep++;
                try
                {
                    foreach (var b in Behaviours()) if (b.started && b.isOn && !b.destroyed) Send(b, "FixedUpdate");
                    Physics.Step(Time.fixedDeltaTime);
                    Resume(c => c.waitOn is WaitForFixedUpdate && c.since < fixedStep);
                }
                finally { Time.inFixed = false; }
            }
            RunStarts();
            foreach (var b in Behaviours()) if (b.started && b.isOn && !b.destroyed) Send(b, "Update");
            Resume(Ready);
            foreach (var inv in invokes.ToArray())
            {
                if (inv.at > Time.time || !invokes.Contains(inv)) continue;
                if (inv.repeat > 0f) inv.at += inv.repeat; else invokes.Remove(inv);
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                var m = FindMethod(inv.owner.GetType(), inv.method);
                if (m != null) Call(inv.owner, m, null);
                else Debug.LogError("Trying to Invoke method: " + inv.owner.GetType().Name + "." + inv.method + " couldn't be called.");
            }
            foreach (var b in Behaviours()) if (b.started && b.isOn && !b.destroyed) Send(b, "LateUpdate");
            int frameMark = ++fixedStep;   // end-of-frame waits yielded from here on belong to the next frame
            Resume(c => c.waitOn is WaitForEndOfFrame && c.since < frameMark);
            EndOfFrame();
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c)
        {
            if (c.since >= Time.frameCount || c.waitOn is WaitForFixedUpdate || c.waitOn is WaitForEndOfFrame) return false;
            return c.waitOn switch
            {
                null => true,
                WaitForSeconds _ => Time.time >= c.until,
                Coroutine inner => inner.done,
                AsyncOperation op => op.isDone,
                _ => !KeepWaiting(c.waitOn),
            };
        }

        static void RunStarts()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (var b in Behaviours())
                    if (!b.started && b.isOn && !b.destroyed) { b.started = true; any = true; Send(b, "Start"); }
                if (!any) return;
            }
        }

        internal static void EndOfFrame()
        {
            for (int guard = 0; guard < 100; guard++)
            {
                var due = destroyQueue.FindAll(d => d.at <= Time.time_);
                if (due.Count == 0) break;
                destroyQueue.RemoveAll(d => d.at <= Time.time_);
                foreach (var d in due) if (!d.obj.destroyed) DestroyNow(d.obj, true);
            }
            if (pendingScene >= 0) LoadScene();
        }

        static void LoadScene()
        {
            int index = pendingScene;
            pendingScene = -1;
            foreach (var go in objects.ToArray())
                if (!go.destroyed && go.transform.parentT is null && !go.keep && !Player.IsPrefab(go)) DestroyNow(go, true);
            destroyQueue.RemoveAll(d => d.obj.destroyed);
            Application.loadedLevel = index;
            Application.loadedLevelName = Player.SceneNames.TryGetValue(index, out var n) ? n : "Scene" + index;
            if (Player.Scenes.TryGetValue(index, out var build)) Player.Build(build);
            if (pendingOp != null) { pendingOp.done = true; pendingOp = null; }
            foreach (var b in Behaviours()) if (b.awoken && b.gameObject.activeInHierarchy) Send(b, "OnLevelWasLoaded", index);
        }

        // Destroys a GameObject (with its children) or a component now; OnDisable then OnDestroy.
        internal static void DestroyNow(Object obj, bool callbacks)
        {
            if (obj is GameObject go)
            {
                var all = new List<GameObject>();
                Gather(go, all);
                if (callbacks)
                {
                    foreach (var g in all) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb && mb.isOn) { mb.isOn = false; Send(mb, "OnDisable"); }
                    foreach (var g in all) foreach (var c in g.components.ToArray()) if (c is MonoBehaviour mb && mb.awoken) Send(mb, "OnDestroy");
                }
                go.transform.parentT?.children.Remove(go.transform);
                go.transform.parentT = null;
                foreach (var g in all)
                {
                    g.destroyed = true;
                    foreach (var c in g.components) { c.destroyed = true; Forget(c); }
                    objects.Remove(g);
                }
            }
            else if (obj is Transform) Debug.LogError("Destroying the transform component is not allowed.");
            else if (obj is Component comp)
            {
                if (callbacks && comp is MonoBehaviour mb)
                {
                    if (mb.isOn) { mb.isOn = false; Send(mb, "OnDisable"); }
                    if (mb.awoken) Send(mb, "OnDestroy");
                }
                comp.destroyed = true;
                comp.go?.components.Remove(comp);
                Forget(comp);
            }
            else if (obj is not null) obj.destroyed = true;
        }
        static void Gather(GameObject go, List<GameObject> all)
        {
            all.Add(go);
            foreach (var ch in go.transform.children) Gather(ch.go, all);
        }
        static void Forget(Component c)
        {
            foreach (var co in coroutines) if (co.owner == (object)c) co.done = true;
            invokes.RemoveAll(i => i.owner == (object)c);
        }

        // ---- coroutines ----
        internal static Coroutine StartRoutine(MonoBehaviour owner, IEnumerator routine, string method)
        {
            if (routine == null) return null;
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { owner = owner, routine = routine, method = method };
            coroutines.Add(c);
            Advance(c);
            return c;
        }

        static void Resume(Func<Coroutine, bool> ready)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && ready(c)) Advance(c);
        }

        static void Advance(Coroutine c)
        {
            while (true)
            {
                bool more;
                try { more = c.routine.MoveNext(); }
                catch (Exception e) { c.done = true; LogException(e); return; }
                if (c.done) return;   // stopped from inside
                if (!more) { c.done = true; return; }
                object y = c.routine.Current;
                c.since = y is WaitForEndOfFrame ? fixedStep : y is WaitForFixedUpdate ? fixedStep : Time.frameCount;
                if (y is IEnumerator nested && !HasKeepWaiting(y))
                {
                    y = StartRoutine(c.owner, nested, null);
                    if (y == null) continue;
                }
                c.waitOn = y;
                if (y is WaitForSeconds w) c.until = Time.time + w.seconds;
                if (y is Coroutine inner && inner.done) continue;
                return;
            }
        }

        static readonly Dictionary<Type, PropertyInfo> keepWaitingCache = new Dictionary<Type, PropertyInfo>();
        static PropertyInfo KeepWaitingProp(object o)
        {
            Type t = o.GetType();
            if (!keepWaitingCache.TryGetValue(t, out var p))
            {
                p = t.GetProperty("keepWaiting", BindingFlags.Public | BindingFlags.Instance);
                if (p != null && p.PropertyType != typeof(bool)) p = null;
                keepWaitingCache[t] = p;
            }
            return p;
        }
        static bool HasKeepWaiting(object o) => KeepWaitingProp(o) != null;
        static bool KeepWaiting(object o)
        {
            var p = KeepWaitingProp(o);
            if (p == null) return false;
            try { return (bool)p.GetValue(o); }
            catch (Exception e) { LogException(e); return false; }
        }

        // ---- calling script methods by name ----
        static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out var found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition) { found = m; break; }
            return methodCache[(type, name)] = found;
        }

        internal static void Send(MonoBehaviour b, string name, object arg = null)
        {
            var m = FindMethod(b.GetType(), name);
            if (m != null) Call(b, m, arg);
        }

        internal static void Call(MonoBehaviour b, MethodInfo m, object arg)
        {
            var ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                if (arg == null && pt.IsValueType) arg = Activator.CreateInstance(pt);
                else if (arg != null && pt.IsPrimitive && arg is IConvertible && !pt.IsInstanceOfType(arg))
                    try { arg = Convert.ChangeType(arg, pt); } catch (Exception) { }
                args = new[] { arg };
            }
            try
            {
                object r = m.Invoke(b, args);
                // Any message that returns IEnumerator starts a coroutine, Update, FixedUpdate and
                // LateUpdate included; Unity allows this for Start and event messages but logs an
                // error for the update methods.
                if (r is IEnumerator e && !b.destroyed && b.gameObject.activeInHierarchy) StartRoutine(b, e, null);
            }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); }
            catch (ArgumentException e) { Debug.LogError(m.DeclaringType.Name + "." + m.Name + ": " + e.Message); }
        }

        internal static void LogException(Exception e) => Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
    }
}
