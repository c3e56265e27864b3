// The host API of the Unity stand-in: the one part that Unity does not have. It holds the world,
// sends the life-cycle messages, runs frames on simulated time, loads the registered scene builders
// and feeds the input (touches, keys, shake), as the Unity player would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 1f / 60f;

        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly Dictionary<string, KeyValuePair<int, Action>> scenes = new Dictionary<string, KeyValuePair<int, Action>>();
        static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        static readonly List<Timer> timers = new List<Timer>();
        static string pendingScene;
        static bool inFrame;
        internal static bool loading;
        internal static Scene activeScene;

        /// <summary>Every line printed through Debug, print and the stand-ins, in order.</summary>
        public static readonly List<string> Lines = new List<string>();
        /// <summary>The exceptions that the game's code threw inside a message, as Unity logs them.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();
        /// <summary>Run by Reset, for the other stand-ins' own state (DOTween's tweens).</summary>
        public static event Action OnReset;

        class Timer
        {
            public MonoBehaviour owner;
            public string method;
            public Action action;
            public float at, repeat;
        }

        public static void Print(string line)
        {
            Lines.Add(line);
            Console.WriteLine(line);
        }

        // ---- scenes ----

        public static void AddScene(int buildIndex, string name, Action build)
        {
            scenes[name] = new KeyValuePair<int, Action>(buildIndex, build);
        }

        internal static bool LoadScene(string name)
        {
            if (!scenes.ContainsKey(name))
            {
                Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return false;
            }
            if (inFrame) pendingScene = name;
            else DoLoadScene(name);
            return true;
        }

        internal static string SceneName(int buildIndex)
        {
            return scenes.Where(s => s.Value.Key == buildIndex).Select(s => s.Key).FirstOrDefault() ?? "#" + buildIndex;
        }

        static void DoLoadScene(string name)
        {
            var entry = scenes[name];
            foreach (var g in objects.ToList())
                if (g.transform.parent == null && !g.transform.root.gameObject.keptOnLoad) DestroyNow(g);
            activeScene = new Scene(name, entry.Key);
            loading = true;
            try
            {
                // Every load adds this camera, tagged MainCamera at (0, 0, -10), before the scene
                // builder runs; in Unity a scene holds only the objects saved in it, camera
                // included.
                var camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.transform.position = new Vector3(0f, 0f, -10f);
                camera.AddComponent<Camera>();
                entry.Value();
            }
            finally { loading = false; }
            foreach (var g in objects.ToList())
                if (g.activeInHierarchy) Activated(g);
            Time.timeSinceLevelLoad = 0f;
            foreach (var m in Behaviours()) Call(m, "OnLevelWasLoaded", new object[] { entry.Key });
            Print("scene " + name + " loaded");
        }

        // ---- registry and life cycle ----

        internal static void Register(GameObject g) { objects.Add(g); }
        internal static IEnumerable<GameObject> AllObjects() { return objects.Where(g => !g.destroyed).ToList(); }

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in objects.ToList())
                if (!g.destroyed && g.activeInHierarchy)
                    foreach (var c in g.components.ToList())
                        if (c is MonoBehaviour m && !m.destroyed && m.enabled && m.awoken) list.Add(m);
            return list;
        }

        internal static void Added(Component c)
        {
            if (loading || !(c is MonoBehaviour m) || !c.gameObject.activeInHierarchy) return;
            Awaken(m);
        }

        static void Awaken(MonoBehaviour m)
        {
            if (!m.awoken)
            {
                m.awoken = true;
                Call(m, "Awake", new object[0]);
            }
            if (m.enabled && !m.enabledNotified && !m.destroyed && m.gameObject.activeInHierarchy) Enable(m);
        }

        internal static void Enable(MonoBehaviour m)
        {
            m.enabledNotified = true;
            Call(m, "OnEnable", new object[0]);
        }

        internal static void Disable(MonoBehaviour m)
        {
            if (!m.enabledNotified) return;
            m.enabledNotified = false;
            Call(m, "OnDisable", new object[0]);
        }

        internal static void Activated(GameObject g)
        {
            if (loading) return;
            foreach (var c in g.components.ToList())
                if (c is MonoBehaviour m && !m.destroyed && g.activeInHierarchy) Awaken(m);
        }

        internal static void Deactivated(GameObject g)
        {
            foreach (var c in g.components.ToList())
                if (c is MonoBehaviour m)
                {
                    foreach (var co in m.coroutines) co.done = true;
                    Disable(m);
                }
        }

        internal static void QueueDestroy(Object obj)
        {
            if (inFrame) toDestroy.Add(obj);
            else DestroyNow(obj);
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            if (obj is GameObject g)
            {
                foreach (var child in g.transform.children.ToList()) DestroyNow(child.gameObject);
                foreach (var c in g.components.ToList()) DestroyComponent(c);
                g.destroyed = true;
                if (g.transform.parent != null) g.transform.parent.children.Remove(g.transform);
                objects.Remove(g);
            }
            else if (obj is Transform t) DestroyNow(t.gameObject);
            else if (obj is Component c)
            {
                DestroyComponent(c);
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        static void DestroyComponent(Component c)
        {
            if (c is MonoBehaviour m)
            {
                foreach (var co in m.coroutines) co.done = true;
                Disable(m);
                if (m.awoken) Call(m, "OnDestroy", new object[0]);
            }
            c.destroyed = true;
            timers.RemoveAll(t => t.owner == c);
        }

        // ---- messages ----

        internal static MethodInfo FindMethod(Type type, string name)
        {
            string key = type.FullName + "." + name;
            if (methods.TryGetValue(key, out MethodInfo cached)) return cached;
            MethodInfo found = null;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(mi => mi.Name == name);
            methods[key] = found;
            return found;
        }

        internal static void Call(MonoBehaviour m, string name, object[] args)
        {
            MethodInfo method = FindMethod(m.GetType(), name);
            if (method == null) return;
            var parameters = method.GetParameters();
            object[] actual = parameters.Length == 0 ? null : parameters.Select((p, i) => i < args.Length ? args[i] : (p.HasDefaultValue ? p.DefaultValue : null)).ToArray();
            object result = Guard(() => method.Invoke(m, actual));
            // A message of any name, Update included, is started as a coroutine when its method
            // returns an IEnumerator; Unity accepts this only for some messages, such as Start,
            // and logs an error for Update.
            if (result is IEnumerator routine) StartCoroutine(m, routine, null);
        }

        static object Guard(Func<object> action)
        {
            try { return action(); }
            catch (Exception e)
            {
                while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Errors.Add(e);
                Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
                return null;
            }
        }

        // ---- coroutines and invokes ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(routine) { methodName = methodName };
            owner.coroutines.Add(co);
            Step(co);
            return co;
        }

        static bool Waiting(Coroutine co)
        {
            switch (co.waitingFor)
            {
                case null: return false;
                case float at: return Time.time + 1e-4f < at;
                case CustomYieldInstruction custom: return custom.keepWaiting;
                case Coroutine inner: return !inner.done;
                case AsyncOperation op: return !op.isDone;
                default: return false;
            }
        }

        static void Step(Coroutine co)
        {
            co.waitingFor = null;
            while (!co.done)
            {
                IEnumerator top = co.stack.Peek();
                bool more = false, failed = true;
                Guard(() => { more = top.MoveNext(); failed = false; return null; });
                if (failed) { co.done = true; return; }
                if (!more)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; return; }
                    continue;
                }
                object current = top.Current;
                if (current is CustomYieldInstruction custom) { co.waitingFor = custom; if (custom.keepWaiting) return; continue; }
                if (current is IEnumerator nested) { co.stack.Push(nested); continue; }
                if (current is WaitForSeconds wait) co.waitingFor = Time.time + wait.seconds;
                else if (current is Coroutine || current is AsyncOperation) co.waitingFor = current;
                return;
            }
        }

        static void RunCoroutines()
        {
            foreach (var g in objects.ToList())
                foreach (var c in g.components.ToList())
                {
                    if (!(c is MonoBehaviour m) || m.coroutines.Count == 0) continue;
                    foreach (var co in m.coroutines.ToList())
                    {
                        if (co.done || m.destroyed) continue;
                        if (!Waiting(co)) Step(co);
                    }
                    m.coroutines.RemoveAll(co => co.done);
                }
        }

        internal static void Schedule(float delay, Action action)
        {
            timers.Add(new Timer { action = action, at = Time.time + delay, repeat = -1f });
        }

        internal static void Invoke(MonoBehaviour owner, string method, float delay, float repeat)
        {
            timers.Add(new Timer { owner = owner, method = method, at = Time.time + delay, repeat = repeat });
        }

        internal static void CancelInvoke(MonoBehaviour owner, string method)
        {
            timers.RemoveAll(t => t.owner == owner && (method == null || t.method == method));
        }

        internal static bool IsInvoking(MonoBehaviour owner, string method)
        {
            return timers.Any(t => t.owner == owner && t.method == method);
        }

        static void RunTimers()
        {
            foreach (var t in timers.ToList())
            {
                if (!timers.Contains(t) || Time.time + 1e-4f < t.at) continue;
                if (t.repeat > 0f) t.at += t.repeat;
                else timers.Remove(t);
                if (t.action != null) t.action();
                else if (!t.owner.destroyed && t.owner.gameObject.activeInHierarchy) Call(t.owner, t.method, new object[0]);
            }
        }

        // ---- frames ----

        /// <summary>Runs one frame of 1/60 s: input, Start, FixedUpdate and physics, Update, coroutines, invokes, LateUpdate.</summary>
        public static void Frame()
        {
            inFrame = true;
            try
            {
                Time.Advance(FrameTime);
                Input.BeginFrame();
                foreach (var m in Behaviours())
                    if (!m.started && !m.destroyed && m.isActiveAndEnabled) { m.started = true; Call(m, "Start", new object[0]); }
                // FixedUpdate runs exactly once per frame, followed by one physics step of
                // fixedDeltaTime; Unity runs it zero or more times per frame to keep pace with the
                // fixed timestep.
                foreach (var m in Behaviours()) if (m.started && m.isActiveAndEnabled) Call(m, "FixedUpdate", new object[0]);
                Physics2D.Step(Time.fixedDeltaTime);
                foreach (var m in Behaviours()) if (m.started && m.isActiveAndEnabled) Call(m, "Update", new object[0]);
                RunTimers();
                RunCoroutines();
                foreach (var m in Behaviours()) if (m.started && m.isActiveAndEnabled) Call(m, "LateUpdate", new object[0]);
                foreach (var o in toDestroy.ToList()) DestroyNow(o);
                toDestroy.Clear();
            }
            finally
            {
                inFrame = false;
                Input.EndFrame();
            }
            if (pendingScene != null)
            {
                string name = pendingScene;
                pendingScene = null;
                DoLoadScene(name);
            }
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Run(float seconds)
        {
            int frames = Mathf.Max(1, Mathf.CeilToInt(seconds / FrameTime - 1e-3f));
            for (int i = 0; i < frames; i++) Frame();
        }

        // ---- input ----

        public static void Press(Vector2 screen) { Input.Press(0, screen); }
        public static void Press(int finger, Vector2 screen) { Input.Press(finger, screen); }
        public static void Move(int finger, Vector2 screen) { Input.Move(finger, screen); }
        public static void Release(int finger) { Input.Release(finger); }
        public static void PressKey(KeyCode key) { Input.PressKey(key); }
        public static void Shake() { Input.Shake(); }
        /// <summary>Holds the phone tilted: Input.acceleration reads this until the next tilt ((0, 0, -1) lies flat).</summary>
        public static void Tilt(Vector3 acceleration) { Input.Tilt(acceleration); }

        /// <summary>Sends OnApplicationPause to every script, as when the phone leaves or comes back to the game.</summary>
        public static void Pause(bool paused)
        {
            foreach (var m in Behaviours()) Call(m, "OnApplicationPause", new object[] { paused });
        }

        /// <summary>The game has quit (Application.Quit or the player's quit): the player stops.</summary>
        public static bool HasQuit { get; private set; }

        /// <summary>Quits the game: OnApplicationQuit to every script, then the prefs are saved.</summary>
        public static void Quit()
        {
            // Only sets HasQuit, sends OnApplicationQuit and saves the prefs; Frame never checks
            // HasQuit, so frames can still run afterwards, unlike Unity, whose player stops.
            HasQuit = true;
            foreach (var m in Behaviours()) Call(m, "OnApplicationQuit", new object[0]);
            PlayerPrefs.Save();
        }

        /// <summary>Forgets everything: objects, scenes, timers, input, time and the prefs read from disk.</summary>
        public static void Reset()
        {
            foreach (var g in objects.ToList())
            {
                g.destroyed = true;
                foreach (var c in g.components) c.destroyed = true;
            }
            objects.Clear();
            toDestroy.Clear();
            timers.Clear();
            scenes.Clear();
            pendingScene = null;
            inFrame = loading = HasQuit = false;
            Lines.Clear();
            Errors.Clear();
            Time.Reset();
            Input.Reset();
            PlayerPrefs.Reload();
            Physics2D.Reset();
            if (OnReset != null) OnReset();
        }
    }
}
