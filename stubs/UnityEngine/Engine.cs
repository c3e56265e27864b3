// Stand-in for Unity's engine services that this project calls: Time, Debug, Application, PlayerPrefs,
// Screen, Camera, Input, Resources and UnityEngine.SceneManagement. Plain state on simulated time.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; private set; }
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float unscaledTime { get; private set; }
        /// <summary>
        /// Starts at one frame, 1/60 s, where Unity's default fixed timestep is 0.02 s; Host steps
        /// physics once per frame with this value.
        /// </summary>
        public static float fixedDeltaTime = Host.FrameTime;
        public static float timeScale = 1f;
        public static int frameCount { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }

        internal static void Advance(float dt)
        {
            frameCount++;
            unscaledDeltaTime = dt;
            unscaledTime += dt;
            deltaTime = dt * timeScale;
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
        }

        internal static void Reset()
        {
            time = deltaTime = unscaledDeltaTime = unscaledTime = timeSinceLevelLoad = 0f;
            frameCount = 0;
            timeScale = 1f;
            fixedDeltaTime = Host.FrameTime;
        }
    }

    public static class Debug
    {
        public static void Log(object message) { Host.Print(message == null ? "Null" : message.ToString()); }
        public static void Log(object message, Object context) { Log(message); }
        /// <summary>
        /// Goes out as a plain line, just like Log, while Unity marks it as an error in the
        /// console.
        /// </summary>
        public static void LogError(object message) { Log(message); }
        /// <summary>
        /// The DrawRay and DrawLine overloads draw nothing here; Unity draws these lines in the
        /// editor's Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) { }
        public static void DrawLine(Vector3 start, Vector3 end) { }
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string identifier = "com.drale.escaperoom";

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("GAME_DATA");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Directory.GetCurrentDirectory(), "save");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string streamingAssetsPath { get { return Path.Combine(AppContext.BaseDirectory, "StreamingAssets"); } }

        public static NetworkReachability internetReachability
        {
            get { return Environment.GetEnvironmentVariable("GAME_ONLINE") == "1" ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable; }
        }

        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
        /// <summary>
        /// Only prints the address, where Unity opens it in the device's browser.
        /// </summary>
        public static void OpenURL(string url) { Host.Print("[url] " + url); }
        public static void Quit() { Host.Quit(); }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        const string FileName = "PlayerPrefs.txt";

        static Dictionary<string, string> Values
        {
            get
            {
                if (values == null) Reload();
                return values;
            }
        }

        internal static void Reload()
        {
            values = new Dictionary<string, string>();
            string file = Path.Combine(Application.persistentDataPath, FileName);
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int tab = line.IndexOf('\t');
                if (tab > 0) values[Uri.UnescapeDataString(line.Substring(0, tab))] = Uri.UnescapeDataString(line.Substring(tab + 1));
            }
        }

        public static void Save()
        {
            File.WriteAllLines(Path.Combine(Application.persistentDataPath, FileName),
                Values.Select(p => Uri.EscapeDataString(p.Key) + "\t" + Uri.EscapeDataString(p.Value)));
        }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }

        public static void SetInt(string key, int value) { Values[key] = "i" + value.ToString(System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetFloat(string key, float value) { Values[key] = "f" + value.ToString("R", System.Globalization.CultureInfo.InvariantCulture); }
        public static void SetString(string key, string value) { Values[key] = "s" + value; }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static float GetFloat(string key) { return GetFloat(key, 0f); }
        public static float GetFloat(string key, float defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v[0] == 'f' ? float.Parse(v.Substring(1), System.Globalization.CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }
    }

    public static class Resources
    {
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation(); }
        /// <summary>
        /// Always gives null in this stub, where Unity loads the asset at that path from a
        /// Resources folder.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return null; }
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed portrait size of 1080 by 1920, where Unity reports the device's real screen.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
        public static int sleepTimeout = SleepTimeout.SystemSetting;
    }

    public class AsyncOperation : YieldInstruction
    {
        /// <summary>
        /// Starts done, so progress reads 1 and a coroutine yielding it goes on at its next step;
        /// Unity's operations finish over later frames and report progress in between.
        /// </summary>
        public bool isDone = true;
        public float progress { get { return isDone ? 1f : 0f; } }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float nearClipPlane = 0.3f;
        public float farClipPlane = 1000f;

        public static Camera main
        {
            get
            {
                foreach (var g in Host.AllObjects())
                    if (g.activeInHierarchy && g.CompareTag("MainCamera"))
                    {
                        var c = g.GetComponent<Camera>();
                        if (c != null && c.enabled) return c;
                    }
                return null;
            }
        }

        public int pixelWidth { get { return Screen.width; } }
        public int pixelHeight { get { return Screen.height; } }
        float UnitsPerPixel { get { return 2f * orthographicSize / pixelHeight; } }

        /// <summary>
        /// Maps as an unrotated orthographic camera looking along +z, adding p.z to the camera's z;
        /// Unity applies the camera's full projection and rotation.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - pixelWidth / 2f) * UnitsPerPixel, c.y + (p.y - pixelHeight / 2f) * UnitsPerPixel, c.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3((p.x - c.x) / UnitsPerPixel + pixelWidth / 2f, (p.y - c.y) / UnitsPerPixel + pixelHeight / 2f, p.z - c.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * pixelWidth, p.y * pixelHeight, p.z)); }
        public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(new Vector3(p.x, p.y, 0f)), Vector3.forward); }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId { get; internal set; }
        public Vector2 position { get; internal set; }
        public Vector2 deltaPosition { get; internal set; }
        /// <summary>
        /// Gives the frame's scaled deltaTime, where Unity gives the time since this touch last
        /// changed.
        /// </summary>
        public float deltaTime { get { return Time.deltaTime; } }
        public TouchPhase phase { get; internal set; }
    }

    public enum KeyCode { None, Escape, Space, Return, Mouse0 }

    public static class Input
    {
        class Finger
        {
            public int id;
            public Vector2 position, previous;
            public bool pressed, released, ended;
        }

        static readonly List<Finger> fingers = new List<Finger>();
        static readonly HashSet<KeyCode> keysPressed = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        static bool shakePending;
        static Vector3 tilt = new Vector3(0f, 0f, -1f);
        static Touch[] current = new Touch[0];

        public static Vector3 acceleration { get; private set; } = new Vector3(0f, 0f, -1f);
        public static Vector3 mousePosition { get; private set; }
        public static int touchCount { get { return current.Length; } }
        public static Touch[] touches { get { return (Touch[])current.Clone(); } }
        public static Touch GetTouch(int index) { return current[index]; }

        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static bool GetMouseButtonDown(int button) { return button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Began; }
        public static bool GetMouseButton(int button) { return button == 0 && current.Length > 0 && current[0].phase != TouchPhase.Ended && current[0].phase != TouchPhase.Canceled; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && current.Length > 0 && current[0].phase == TouchPhase.Ended; }

        internal static void Press(int id, Vector2 position)
        {
            fingers.RemoveAll(f => f.id == id);
            fingers.Add(new Finger { id = id, position = position, previous = position, pressed = true });
        }

        internal static void Move(int id, Vector2 position)
        {
            var f = fingers.FirstOrDefault(x => x.id == id);
            if (f != null) f.position = position;
        }

        internal static void Release(int id)
        {
            var f = fingers.FirstOrDefault(x => x.id == id);
            if (f != null) f.released = true;
        }

        internal static void PressKey(KeyCode key) { keysPressed.Add(key); }
        internal static void Shake() { shakePending = true; }
        internal static void Tilt(Vector3 a) { tilt = a; }

        internal static void BeginFrame()
        {
            keysDown.Clear();
            keysDown.UnionWith(keysPressed);
            keysPressed.Clear();
            acceleration = shakePending ? new Vector3(2.5f, 2.5f, -1f) : tilt;
            shakePending = false;
            var list = new List<Touch>();
            foreach (var f in fingers)
            {
                TouchPhase phase;
                if (f.pressed) phase = TouchPhase.Began;
                else if (f.released) { phase = TouchPhase.Ended; f.ended = true; }
                else if (f.position != f.previous) phase = TouchPhase.Moved;
                else phase = TouchPhase.Stationary;
                list.Add(new Touch { fingerId = f.id, position = f.position, deltaPosition = f.pressed ? Vector2.zero : f.position - f.previous, phase = phase });
                f.pressed = false;
                f.previous = f.position;
            }
            current = list.ToArray();
            if (current.Length > 0) mousePosition = current[0].position;
        }

        internal static void EndFrame()
        {
            fingers.RemoveAll(f => f.ended);
        }

        internal static void Reset()
        {
            fingers.Clear();
            keysPressed.Clear();
            keysDown.Clear();
            current = new Touch[0];
            shakePending = false;
            acceleration = tilt = new Vector3(0f, 0f, -1f);
            mousePosition = Vector3.zero;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int buildIndex { get; }
        public Scene(string name, int buildIndex) { this.name = name; this.buildIndex = buildIndex; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() { return Host.activeScene; }
        public static void LoadScene(string name) { Host.LoadScene(name); }
        public static void LoadScene(int buildIndex) { Host.LoadScene(Host.SceneName(buildIndex)); }
        /// <summary>
        /// Loads at once, or right after the current frame, and returns an operation that is
        /// already done, where Unity loads the scene over later frames.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string name)
        {
            Host.LoadScene(name);
            return new AsyncOperation();
        }
        public static AsyncOperation LoadSceneAsync(int buildIndex) { return LoadSceneAsync(Host.SceneName(buildIndex)); }
    }
}
