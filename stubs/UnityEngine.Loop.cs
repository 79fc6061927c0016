// Stand-in for the Unity engine (UnityEngine, UnityEngine.SceneManagement): the player loop, Time,
// coroutines and yield instructions, Invoke timers, destruction, Instantiate, scene loading, and the
// host's handle (StandIn.Host, which is not Unity's). Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace StandIn
{
    // The host's handle on the stand-in engine (not part of Unity): it drives frames and clears state.
    public static class Host
    {
        // One frame of the given (unscaled) length: fixed steps (FixedUpdate, physics, triggers), then
        // Start where due, Update, coroutines (Unity's, then MEC's), Invoke timers, LateUpdate,
        // WaitForEndOfFrame coroutines, end-of-frame destroys, then pending scene loads.
        public static void Step(float seconds) { World.Step(seconds); }

        // Frames of `frame` seconds (the last one shorter) until `seconds` have passed.
        public static void Run(float seconds, float frame = 0.1f)
        {
            if (!(frame > 0f)) throw new ArgumentOutOfRangeException(nameof(frame));
            double left = seconds;
            while (left > 1e-6)
            {
                float f = (float)Math.Min(frame, left);
                Step(f);
                left -= f;
            }
        }

        // Destroys every object (no messages sent) and clears all static stand-in state, including the
        // SceneManager.sceneLoaded handlers and the TextChanged listeners. Random keeps its state.
        public static void Reset() { World.Reset(); }

        public static bool QuitRequested { get; set; }

        // Raised when Text.text changes on an object that is active in the hierarchy.
        public static event Action<UnityEngine.UI.Text> TextChanged;

        // Exceptions thrown by scripts (messages, coroutines, invokes, MEC coroutines, sceneLoaded
        // handlers), in order; each is also written to Console.Error, like Unity's console.
        public static List<Exception> Errors { get; } = new List<Exception>();

        // A GameObject standing for a prefab asset: not in any scene (activeInHierarchy is false, it gets
        // no messages, Find does not see it, scene loads keep it). Parent its children under it before
        // adding their components. Instantiate makes ordinary, active scene objects from it.
        public static GameObject NewPrefab(string name) => new GameObject(name) { asset = true };

        internal static void RaiseTextChanged(UnityEngine.UI.Text text) { TextChanged?.Invoke(text); }
        internal static void ClearTextListeners() { TextChanged = null; }
    }
}

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool done, endOfFrame;
        internal int yieldFrame;
        internal double waitUntil = double.NegativeInfinity;
        internal Func<bool> condition;
        internal Coroutine() { }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        internal LoadSceneMode mode;
        internal int ticks;
        internal AsyncOperation() { }

        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
        public bool allowSceneActivation { get; set; } = true;
        /// <summary>
        /// Unity calls a completed handler added after the operation has finished synchronously;
        /// this stub does not, so such a handler is never called.
        /// </summary>
        public event Action<AsyncOperation> completed;
        internal void Complete() { progress = 1f; isDone = true; completed?.Invoke(this); }
    }

    public static class Time
    {
        /// <summary>
        /// The time stays the same frame time during FixedUpdate here, whereas Unity's Time.time
        /// returns Time.fixedTime when read inside FixedUpdate.
        /// </summary>
        public static float time => (float)World.time;
        public static float deltaTime => World.deltaTime;
        /// <summary>
        /// This advances only by the seconds passed to each step, not by the wall clock as Unity's
        /// realtimeSinceStartup does.
        /// </summary>
        public static float realtimeSinceStartup => (float)World.realtime;
        public static int frameCount => World.frameCount;
        public static float timeScale { get => World.timeScale; set => World.timeScale = Math.Max(0f, value); }
        public static float fixedDeltaTime { get => World.fixedDeltaTime; set => World.fixedDeltaTime = Math.Max(0.0001f, value); }
    }

    // The stand-in engine's state and player loop.
    internal static class World
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static readonly List<ScriptableObject> scriptables = new List<ScriptableObject>();
        internal static readonly List<Collider> colliders = new List<Collider>();
        internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
        static readonly List<Object> doomedList = new List<Object>();
        static readonly List<(double at, Object obj)> delayed = new List<(double, Object)>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<AsyncOperation> sceneOps = new List<AsyncOperation>();
        static int? pendingScene;
        static LoadSceneMode pendingMode;
        static bool loading;
        internal static bool inFrame;
        internal static Scene activeScene = new Scene(0);

        internal static double time, realtime;
        static double fixedAccum;
        internal static float deltaTime, timeScale = 1f, fixedDeltaTime = 0.02f;
        internal static int frameCount;
        const double Slack = 1e-4;  // waits end when time is within this of their target

        sealed class Invocation { public MonoBehaviour owner; public string method; public double at; public float rate; public bool cancelled; }

        // ---- frames ----

        internal static void Step(float seconds)
        {
            if (inFrame || loading) throw new InvalidOperationException("Host.Step called during a frame.");
            if (!(seconds > 0f)) seconds = 0f;
            inFrame = true;
            try
            {
                FlushDestroys();
                frameCount++;
                // Unity clamps deltaTime to Time.maximumDeltaTime, but this stub applies no cap.
                // One long step therefore advances time by its full length and runs every fixed
                // step it spans: 1 second at a 0.02 fixed step gives 50 FixedUpdates in one frame.
                deltaTime = seconds * timeScale;
                time += deltaTime;
                realtime += seconds;
                RunStarts();
                fixedAccum += deltaTime;
                while (fixedAccum >= fixedDeltaTime - 1e-6)
                {
                    fixedAccum -= fixedDeltaTime;
                    float frameDelta = deltaTime;
                    deltaTime = fixedDeltaTime;  // as in Unity, deltaTime is the fixed step inside FixedUpdate
                    Phase("FixedUpdate");
                    Physics.Simulate(fixedDeltaTime);
                    deltaTime = frameDelta;
                }
                RunStarts();
                Phase("Update");
                RunCoroutines(false);
                MovementEffects.Timing.Tick();
                RunInvokes();
                for (int i = 0; i < delayed.Count; i++)
                    if (time + Slack >= delayed[i].at) { Destroy(delayed[i].obj, 0f); delayed.RemoveAt(i--); }
                Phase("LateUpdate");
                RunCoroutines(true);
                FlushDestroys();
            }
            finally { inFrame = false; }
            RunSceneLoads();
        }

        static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                bool any = false;
                foreach (var b in behaviours.ToArray())
                    if (!b.started && b.onState && !b.destroyed && !b.IsDoomed)
                    {
                        b.started = any = true;
                        Send(b, "Start");
                    }
                if (!any) return;
            }
        }

        static void Phase(string message)
        {
            foreach (var b in behaviours.ToArray())
                if (b.onState && b.started && !b.destroyed && !b.IsDoomed) Send(b, message);
        }

        internal static void Reset()
        {
            if (inFrame || loading) throw new InvalidOperationException("Host.Reset called during a frame.");
            foreach (var go in objects)
            {
                go.destroyed = true;
                foreach (var c in go.components) c.destroyed = true;
            }
            foreach (var so in scriptables) so.destroyed = true;
            objects.Clear(); behaviours.Clear(); scriptables.Clear(); colliders.Clear(); bodies.Clear();
            doomedList.Clear(); delayed.Clear(); invokes.Clear(); sceneOps.Clear();
            foreach (var c in coroutines) c.done = true;
            coroutines.Clear();
            pendingScene = null;
            time = realtime = fixedAccum = 0;
            deltaTime = 0f;
            timeScale = 1f; fixedDeltaTime = 0.02f; frameCount = 0;
            activeScene = new Scene(0);
            SceneManager.ClearHandlers(); Physics.ClearPairs(); PlayerPrefs.ClearCache(); Input.Clear(); QualitySettings.ResetLevel();
            MovementEffects.Timing.KillAllCoroutines();
            StandIn.Host.Errors.Clear(); StandIn.Host.QuitRequested = false; StandIn.Host.ClearTextListeners();
            UnityEngine.Advertisements.Advertisement.StandInReset(); UnityEngine.Purchasing.UnityPurchasing.StandInPays = false;
        }

        // ---- messages ----

        sealed class Message { public MethodInfo method; public bool takesArg; }

        static readonly Dictionary<(Type, string), Message> messageCache = new Dictionary<(Type, string), Message>();

        // A method of that name on the script's class or its bases, private or public, taking no
        // argument (or, for OnTrigger*, a Collider).
        static Message FindMessage(Type type, string name)
        {
            if (messageCache.TryGetValue((type, name), out var m)) return m;
            bool trigger = name.StartsWith("OnTrigger", StringComparison.Ordinal);
            for (var t = type; m == null && t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(Object); t = t.BaseType)
                foreach (var mi in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (mi.Name != name || mi.IsGenericMethodDefinition) continue;
                    var ps = mi.GetParameters();
                    if (ps.Length == 0 || (trigger && ps.Length == 1 && ps[0].ParameterType.IsAssignableFrom(typeof(Collider))))
                    {
                        m = new Message { method = mi, takesArg = ps.Length == 1 };
                        break;
                    }
                }
            messageCache[(type, name)] = m;
            return m;
        }

        // Sends a message if the script has it; an exception is logged and the loop goes on. A message
        // written as a coroutine (returning IEnumerator) is started as one.
        internal static bool Send(Object target, string name, object arg = null)
        {
            var m = FindMessage(target.GetType(), name);
            if (m == null) return false;
            object result;
            try { result = m.method.Invoke(target, m.takesArg ? new[] { arg } : null); }
            catch (TargetInvocationException e) { LogException(e.InnerException ?? e); return true; }
            if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
            return true;
        }

        internal static void LogException(Exception e)
        {
            StandIn.Host.Errors.Add(e);
            Console.Error.WriteLine(e);
        }

        // ---- objects and components ----

        internal static void Attach(GameObject go, Component c)
        {
            c.go = go;
            go.components.Add(c);
            if (c is MonoBehaviour mb) behaviours.Add(mb);
            if (c is Collider col) colliders.Add(col);
            if (c is Rigidbody rb) bodies.Add(rb);
        }

        internal static void AddScriptable(ScriptableObject so)
        {
            scriptables.Add(so);
            Send(so, "Awake");
            Send(so, "OnEnable");
        }

        // Brings a subtree's scripts in line with its activity: Awake on first activation, OnEnable /
        // OnDisable as they turn on or off; deactivation stops coroutines and invokes.
        internal static void Refresh(GameObject root)
        {
            foreach (var g in Subtree(root))
                foreach (var c in g.components.ToArray()) RefreshComponent(c);
        }

        internal static void RefreshComponent(Component c)
        {
            if (c.destroyed) return;
            var go = c.gameObject;
            if (!c.awoken && go.activeInHierarchy)
            {
                c.awoken = true;
                if (c is MonoBehaviour) Send(c, "Awake");
            }
            if (!(c is Behaviour b) || b.destroyed) return;
            bool on = b.enabledFlag && go.activeInHierarchy && b.awoken;
            if (on && !b.onState) { b.onState = true; if (b is MonoBehaviour) Send(b, "OnEnable"); }
            else if (!on && b.onState) { b.onState = false; if (b is MonoBehaviour) Send(b, "OnDisable"); }
            if (b is MonoBehaviour mb && mb.hasRoutines && !go.activeInHierarchy) StopAll(mb);
        }

        internal static List<GameObject> Subtree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (var t in list[i].transform.children) list.Add(t.gameObject);
            return list;
        }

        // Live objects of a type on active GameObjects, in creation order (plus ScriptableObjects).
        internal static IEnumerable<Object> FindObjects(Type type)
        {
            if (type == typeof(GameObject) || type == typeof(Object))
                foreach (var go in objects.ToArray())
                    if (go.Live && go.activeInHierarchy) yield return go;
            if (type != typeof(GameObject))
            {
                foreach (var go in objects.ToArray())
                {
                    if (!go.Live || !go.activeInHierarchy) continue;
                    foreach (var c in go.components.ToArray())
                        if (!c.destroyed && !c.doomed && type.IsInstanceOfType(c)) yield return c;
                }
                foreach (var so in scriptables.ToArray())
                    if (!so.destroyed && !so.doomed && type.IsInstanceOfType(so)) yield return so;
            }
        }

        // ---- destruction ----

        internal static void Destroy(Object obj, float t)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed) return;
            if (t > 0f) { delayed.Add((time + t, obj)); return; }
            if (obj.doomed) return;
            if (obj is Transform)
            {
                Console.Error.WriteLine("Can't destroy Transform component of '" + obj.name + "'. Destroy the GameObject instead.");
                return;
            }
            obj.doomed = true;
            doomedList.Add(obj);
        }

        internal static void FlushDestroys()
        {
            while (doomedList.Count > 0)
            {
                var batch = doomedList.ToArray();
                doomedList.Clear();
                var trees = new List<GameObject>();
                foreach (var o in batch) if (o is GameObject g) trees.Add(g); else DestroyNow(o);
                DestroyTrees(trees);
            }
            objects.RemoveAll(o => o.destroyed);
            behaviours.RemoveAll(o => o.destroyed);
            colliders.RemoveAll(o => o.destroyed);
            bodies.RemoveAll(o => o.destroyed);
            scriptables.RemoveAll(o => o.destroyed);
        }

        internal static void DestroyNow(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.destroyed || obj is Transform) return;
            obj.doomed = true;
            if (obj is GameObject go) DestroyTrees(new List<GameObject> { go });
            else if (obj is Component c)
            {
                if (c is MonoBehaviour b)
                {
                    if (b.onState) { b.onState = false; Send(b, "OnDisable"); }
                    if (b.awoken) Send(b, "OnDestroy");
                    if (b.hasRoutines) StopAll(b);
                }
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else if (obj is ScriptableObject so)
            {
                Send(so, "OnDisable");
                Send(so, "OnDestroy");
                so.destroyed = true;
            }
            else obj.destroyed = true;
        }

        // Destroys trees at once: OnDisable to every script in them, then OnDestroy, and only then do
        // they become null.
        static void DestroyTrees(List<GameObject> roots)
        {
            var nodes = new List<GameObject>();
            var seen = new HashSet<GameObject>(ReferenceEqualityComparer.Instance);
            foreach (var root in roots)
                foreach (var g in Subtree(root))
                    if (!g.destroyed && seen.Add(g)) nodes.Add(g);
            foreach (var g in nodes)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.onState) { b.onState = false; Send(b, "OnDisable"); }
            foreach (var g in nodes)
                foreach (var c in g.components.ToArray())
                    if (c is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
            foreach (var g in nodes)
            {
                g.destroyed = true;
                foreach (var c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour b && b.hasRoutines) StopAll(b);
                }
            }
            foreach (var root in roots)
                if (!ReferenceEquals(root.transform.parentT, null) && !root.transform.parentT.gameObject.destroyed) root.transform.Link(null);
        }

        // ---- coroutines ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine == null) throw new NullReferenceException("StartCoroutine: routine is null");
            if (owner.destroyed || !owner.gameObject.activeInHierarchy)
            {
                LogException(new InvalidOperationException("Coroutine couldn't be started because the the game object '"
                    + owner.name + "' is inactive!"));
                return null;
            }
            var c = new Coroutine { owner = owner };
            c.stack.Push(routine);
            owner.hasRoutines = true;
            coroutines.Add(c);
            Advance(c);  // the first part runs at once, up to its first yield
            return c;
        }

        static void RunCoroutines(bool endOfFrame)
        {
            foreach (var c in coroutines.ToArray())
                if (!c.done && c.endOfFrame == endOfFrame && (endOfFrame || Ready(c))) Advance(c);
            coroutines.RemoveAll(c => c.done);
        }

        static bool Ready(Coroutine c)
        {
            if (frameCount <= c.yieldFrame) return false;
            if (time + Slack < c.waitUntil) return false;
            if (c.condition != null)
            {
                try { if (!c.condition()) return false; }
                catch (Exception e) { LogException(e); c.done = true; return false; }
            }
            return true;
        }

        static void Advance(Coroutine c)
        {
            c.condition = null;
            c.waitUntil = double.NegativeInfinity;
            c.endOfFrame = false;
            while (!c.done)
            {
                var e = c.stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { LogException(ex); c.done = true; return; }
                if (c.done) return;
                if (!more)
                {
                    c.stack.Pop();
                    if (c.stack.Count == 0) { c.done = true; return; }
                    continue;  // the outer routine goes on at once
                }
                c.yieldFrame = frameCount;
                switch (e.Current)
                {
                    case WaitForSeconds w: c.waitUntil = time + w.seconds; return;
                    case WaitForEndOfFrame _: c.endOfFrame = true; return;
                    case Coroutine other: c.condition = () => other.done; return;
                    case AsyncOperation op: c.condition = () => op.isDone; return;
                    case IEnumerator inner: c.stack.Push(inner); continue;  // runs to its end before the outer resumes
                    default: return;  // null and anything else: the next frame
                }
            }
        }

        static void StopAll(MonoBehaviour owner)
        {
            foreach (var c in coroutines) if (ReferenceEquals(c.owner, owner)) c.done = true;
            foreach (var i in invokes) if (ReferenceEquals(i.owner, owner)) i.cancelled = true;
        }

        // ---- Invoke ----

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float rate)
        {
            owner.hasRoutines = true;
            invokes.Add(new Invocation { owner = owner, method = method, at = time + Math.Max(0f, delay), rate = rate });
        }

        internal static void CancelInvokes(MonoBehaviour owner, string method)
        {
            foreach (var i in invokes) if (ReferenceEquals(i.owner, owner) && (method == null || i.method == method)) i.cancelled = true;
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                // A repeating invoke catches up when a frame spans several periods.
                for (int n = 0; n < 1000 && !inv.cancelled && time + Slack >= inv.at; n++)
                {
                    var b = inv.owner;
                    if (b.destroyed || !b.gameObject.activeInHierarchy) { inv.cancelled = true; break; }
                    if (inv.rate > 0f) inv.at += inv.rate; else inv.cancelled = true;
                    var m = FindMessage(b.GetType(), inv.method);
                    if (m == null || m.takesArg)
                    {
                        inv.cancelled = true;
                        LogException(new MissingMethodException("Trying to Invoke method: " + b.GetType().Name + "." + inv.method + " couldn't be called."));
                    }
                    else Send(b, inv.method);
                }
            }
            invokes.RemoveAll(i => i.cancelled);
        }

        // ---- scenes ----

        internal static void LoadScene(int index, LoadSceneMode mode)
        {
            if (inFrame || loading) { pendingScene = index; pendingMode = mode; return; }
            LoadLoop(index, mode);
        }

        internal static AsyncOperation LoadSceneAsync(int index, LoadSceneMode mode)
        {
            var op = new AsyncOperation { sceneIndex = index, mode = mode };
            sceneOps.Add(op);
            return op;
        }

        // After each frame: async loads progress (0.5, then 0.9 and, when activation is allowed, the
        // switch), and a LoadScene requested during the frame happens.
        static void RunSceneLoads()
        {
            foreach (var op in sceneOps.ToArray())
            {
                op.ticks++;
                // Progress here follows fixed frame counts (0.5 after the first frame, 0.9 after
                // the second) rather than real loading work. The switch comes no earlier than the
                // second frame after the call.
                op.progress = op.ticks == 1 ? 0.5f : 0.9f;
                if (op.ticks >= 2 && op.allowSceneActivation)
                {
                    sceneOps.Remove(op);
                    LoadLoop(op.sceneIndex, op.mode);
                    op.Complete();
                }
            }
            if (pendingScene is int next) LoadLoop(next, pendingMode);
        }

        static void LoadLoop(int index, LoadSceneMode mode)
        {
            loading = true;
            try
            {
                pendingScene = null;
                // Unity sets no such limit. Here at most 32 loads chained from sceneLoaded
                // handlers run in one go. A load requested by the last of them stays in
                // pendingScene and runs only after a later frame, or is dropped if LoadScene is
                // called between frames first.
                for (int guard = 0; guard < 32; guard++)
                {
                    LoadNow(index, mode);
                    if (!(pendingScene is int next)) break;
                    index = next;
                    mode = pendingMode;
                    pendingScene = null;
                }
            }
            finally { loading = false; }
        }

        static void LoadNow(int index, LoadSceneMode mode)
        {
            FlushDestroys();
            if (mode == LoadSceneMode.Single)
            {
                var roots = new List<GameObject>();
                foreach (var go in objects.ToArray())
                    if (!go.destroyed && ReferenceEquals(go.transform.parentT, null) && !go.keep && !go.asset) { go.doomed = true; roots.Add(go); }
                DestroyTrees(roots);
                FlushDestroys();
                activeScene = new Scene(index);
            }
            SceneManager.RaiseLoaded(new Scene(index), mode);
            FlushDestroys();
        }

        // ---- Instantiate ----

        internal static Object Instantiate(Object original, Transform parent, bool worldStays, bool posed, Vector3 pos, Quaternion rot)
        {
            if (ReferenceEquals(original, null) || original.destroyed) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (ReferenceEquals(src, null))
            {
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                map[original] = copy;
                CopyFields(original, copy, map);
                copy.name = original.name + "(Clone)";
                if (copy is ScriptableObject so) AddScriptable(so);
                return copy;
            }
            GameObject root = CloneTree(src, null, map);
            root.name = src.name + "(Clone)";
            foreach (var pair in new List<KeyValuePair<object, object>>(map))
                if (pair.Key is Component c && !(c is Transform))
                {
                    CopyFields(c, pair.Value, map);
                    if (c is Behaviour b) ((Behaviour)pair.Value).enabledFlag = b.enabledFlag;
                }
            var t = root.transform;
            if (parent != null)
            {
                t.Link(parent);
                if (posed) { t.position = pos; t.rotation = rot; }
                else if (worldStays) { t.position = src.transform.position; t.rotation = src.transform.rotation; }
            }
            else if (posed) { t.localPosition = pos; t.localRotation = rot; }
            else { t.localPosition = src.transform.position; t.localRotation = src.transform.rotation; }
            root.building = false;
            Refresh(root);  // Awake and OnEnable, now that every field is in place
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, GameObject parent, Dictionary<object, object> map)
        {
            var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelfFlag = src.activeSelfFlag, building = parent == null };
            map[src] = go;
            map[src.transform] = go.transform;
            go.transform.localPosition = src.transform.localPosition;
            go.transform.localRotation = src.transform.localRotation;
            go.transform.localScale = src.transform.localScale;
            if (parent != null) go.transform.Link(parent.transform);
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                Attach(go, copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children) CloneTree(child.gameObject, go, map);
            return go;
        }

        static readonly Dictionary<Type, FieldInfo[]> allFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> plainFields = new Dictionary<Type, FieldInfo[]>();
        static readonly Dictionary<Type, FieldInfo[]> serializedFields = new Dictionary<Type, FieldInfo[]>();

        static bool IsEngineBase(Type t) => t == null || t == typeof(object) || t == typeof(Object) || t == typeof(Component)
            || t == typeof(Behaviour) || t == typeof(MonoBehaviour) || t == typeof(ScriptableObject);

        static FieldInfo[] Fields(Dictionary<Type, FieldInfo[]> cache, Type type, Func<FieldInfo, bool> keep)
        {
            if (cache.TryGetValue(type, out var fs)) return fs;
            var list = new List<FieldInfo>();
            for (var t = type; !IsEngineBase(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!typeof(Delegate).IsAssignableFrom(f.FieldType) && keep(f)) list.Add(f);
            return cache[type] = list.ToArray();
        }

        // Every instance field of an Object (events aside); the inspector's fields of a plain class.
        static FieldInfo[] AllFields(Type t) => Fields(allFields, t, f => true);
        static FieldInfo[] PlainFields(Type t) => Fields(plainFields, t, f => !f.IsNotSerialized);

        static void CopyFields(object src, object dst, Dictionary<object, object> map)
        {
            // Unity's Instantiate copies only serialized fields. This stub copies every instance
            // field except delegate-typed ones, private and [NonSerialized] fields included, so a
            // clone also takes over the runtime state its original had built up.
            foreach (var f in AllFields(src.GetType())) f.SetValue(dst, Remap(f.GetValue(src), map));
        }

        // A value for the clone: references into the cloned tree point at the copies; arrays, lists and
        // [Serializable] classes of the game are copied; anything else is shared.
        static object Remap(object v, Dictionary<object, object> map)
        {
            if (v == null) return null;
            if (v is Object o) return map.TryGetValue(o, out var m) ? m : o;
            var t = v.GetType();
            if (t.IsValueType || v is string) return v;
            if (map.TryGetValue(v, out var done)) return done;
            if (v is Array a && a.Rank == 1)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                map[v] = copy;
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                map[v] = list;
                foreach (var e in (IList)v) list.Add(Remap(e, map));
                return list;
            }
            if (IsPlainSerializable(t))
            {
                var copy = New(t);
                map[v] = copy;
                foreach (var f in PlainFields(t)) f.SetValue(copy, Remap(f.GetValue(v), map));
                return copy;
            }
            // References that are not engine objects, arrays, List<T> or [Serializable] game
            // classes are shared between original and clone (a Dictionary or HashSet, for
            // instance). Unity would leave such a field as the clone's own constructor set it.
            return v;
        }

        static bool IsPlainSerializable(Type t)
        {
            if (!t.IsClass || t.IsAbstract || (t.Attributes & TypeAttributes.Serializable) == 0 || typeof(Object).IsAssignableFrom(t) || typeof(Delegate).IsAssignableFrom(t))
                return false;
            string asm = t.Assembly.GetName().Name;
            return !(asm.StartsWith("System") || asm.StartsWith("Microsoft") || asm == "mscorlib" || asm == "netstandard");
        }

        static object New(Type t)
        {
            try { return Activator.CreateInstance(t, true); }
            catch (MissingMethodException) { return RuntimeHelpers.GetUninitializedObject(t); }
        }

        // What Unity's serializer gives a new script: public and [SerializeField] fields left null get an
        // empty string, array or List, or a new instance of a [Serializable] class of the game.
        internal static void InitSerialized(object obj, int depth)
        {
            var fields = Fields(serializedFields, obj.GetType(), f =>
                !f.IsInitOnly && !f.IsNotSerialized && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)));
            foreach (var f in fields)
            {
                var ft = f.FieldType;
                object v = f.GetValue(obj);
                if (v != null)
                {
                    // Nesting stops after 7 levels here; Unity's serializer allows a depth of 10
                    // before it stops with a warning.
                    if (depth < 7 && IsPlainSerializable(v.GetType())) InitSerialized(v, depth + 1);
                    continue;
                }
                if (ft == typeof(string)) v = "";
                else if (ft.IsArray && ft.GetArrayRank() == 1 && !IsCollection(ft.GetElementType())) v = Array.CreateInstance(ft.GetElementType(), 0);
                else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>) && !IsCollection(ft.GetGenericArguments()[0]))
                    v = Activator.CreateInstance(ft);
                else if (depth < 7 && IsPlainSerializable(ft) && ft.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null)
                {
                    v = Activator.CreateInstance(ft, true);
                    InitSerialized(v, depth + 1);
                }
                if (v != null) f.SetValue(obj, v);
            }
        }

        static bool IsCollection(Type t) => t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>));
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// Only Single is defined in this stub; Unity also has Additive.
    /// </summary>
    public enum LoadSceneMode { Single = 0 }

    public struct Scene : IEquatable<Scene>
    {
        readonly int index;
        internal Scene(int buildIndex) { index = buildIndex; }

        public int buildIndex => index;
        /// <summary>
        /// Scenes compare equal by build index here. Unity compares the scene handle, so two loads
        /// of the same build index give unequal Scene values there but equal ones here.
        /// </summary>
        public bool Equals(Scene o) => index == o.index;
        public override bool Equals(object o) => o is Scene s && s.index == index;
        public override int GetHashCode() => index;
    }

    // LoadScene between frames happens at once; during a frame it happens after the frame, as does
    // the switch of an async load. Either way: every object not kept by DontDestroyOnLoad is destroyed
    // (OnDisable, OnDestroy), then sceneLoaded is raised, and its handler builds the scene's objects.
    public static class SceneManager
    {
        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => World.activeScene;
        public static void LoadScene(int sceneBuildIndex) { World.LoadScene(sceneBuildIndex, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => World.LoadSceneAsync(sceneBuildIndex, LoadSceneMode.Single);

        internal static void RaiseLoaded(Scene scene, LoadSceneMode mode)
        {
            var handlers = sceneLoaded;
            if (handlers == null) return;
            foreach (Events.UnityAction<Scene, LoadSceneMode> h in handlers.GetInvocationList())
            {
                try { h(scene, mode); }
                catch (Exception e) { World.LogException(e); }
            }
        }

        internal static void ClearHandlers() { sceneLoaded = null; }
    }
}
