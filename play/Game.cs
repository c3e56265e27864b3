using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Play
{
    /// <summary>
    /// The Unity player's part: registers the scene builders in build order, loads the menu
    /// and turns the player's commands into touches, presses and frames.
    /// </summary>
    public static class Game
    {
        /// <summary>Menu at build index 1, then each room LevelN that has a builder (a class Play.Levels.LevelN with Build()) at N + 1.</summary>
        public static void Register()
        {
            Host.AddScene(1, "Menu", Menu.Build);
            foreach (var type in typeof(Game).Assembly.GetTypes().Where(t => t.Namespace == "Play.Levels" && t.Name.StartsWith("Level")))
            {
                if (!int.TryParse(type.Name.Substring(5), out int n)) continue;
                var build = type.GetMethod("Build", BindingFlags.Public | BindingFlags.Static);
                Host.AddScene(n + 1, type.Name, () => build.Invoke(null, null));
            }
        }

        public static void Start()
        {
            string seed = Environment.GetEnvironmentVariable("GAME_SEED");
            if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.InitState(int.Parse(seed));
            Register();
            SceneManager.LoadScene("Menu");
            Host.Frame();
        }

        /// <summary>Runs one command; false when the game quits.</summary>
        public static bool Command(string line)
        {
            string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0) return true;
            string arg = words.Length > 1 ? words[1] : null;
            switch (words[0])
            {
                case "load": Select(arg); SceneManager.LoadScene(arg); Host.Frame(); break;
                case "click": Click(arg); break;
                case "tap": Stroke(new[] { arg }, 0); break;
                case "hold": Stroke(new[] { arg }, 0, Number(words[2])); break;
                case "hold2": Stroke(new[] { arg, words[2] }, 0, Number(words[3])); break;
                case "drag": Stroke(new[] { arg }, 10, words.Length > 4 ? Number(words[4]) : 0f, false, null, World(words, 2)); break;
                case "dragshake": Stroke(new[] { arg }, 10, 0f, true, null, World(words, 2)); break;
                case "drag2": Stroke(new[] { arg, words[4] }, 10, 0f, false, null, World(words, 2), World(words, 5)); break;
                case "pull": Stroke(new[] { arg }, Mathf.Max(1, Mathf.RoundToInt(Number(words[4]) * 60f)), 0f, false, words.Length > 5 ? words[5] : null, World(words, 2)); break;
                case "swipe": Swipe(arg, words[2]); break;
                case "shake": Host.Shake(); Host.Frame(); break;
                case "tilt": Host.Tilt(new Vector3(Number(words[1]), Number(words[2]), words.Length > 4 ? Number(words[4]) : -1f)); if (words.Length > 3) { Host.Run(Number(words[3])); Host.Tilt(new Vector3(0f, 0f, -1f)); } else Host.Frame(); break;
                case "back": Host.PressKey(KeyCode.Escape); Host.Frame(); break;
                case "wait": Host.Run(Number(arg)); break;
                case "show": Show(arg); break;
                case "quit": Host.Quit(); break;
                default: Host.Print("unknown command: " + line); break;
            }
            return !Host.HasQuit;
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>A room LevelN is opened as its button in the level list opens it: the level list's selected level is N.</summary>
        static void Select(string scene)
        {
            if (DraleRa.LevelManager.Instance != null && scene.StartsWith("Level") && int.TryParse(scene.Substring(5), out int room))
                DraleRa.LevelManager.Instance.selectedLevel = room;
        }

        /// <summary>The world point X Y that stands at words[at], words[at + 1].</summary>
        static Vector3 World(string[] words, int at) { return new Vector3(Number(words[at]), Number(words[at + 1]), 0f); }

        /// <summary>The active object of that name (or path Parent/Child).</summary>
        public static GameObject Find(string name)
        {
            var all = UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject).ToList();
            Func<GameObject, bool> match = g => g.name == name || name.Contains("/") && PathOf(g).EndsWith(name);
            var found = all.FirstOrDefault(match);
            if (found == null) Host.Print("no active object named " + name);
            return found;
        }

        static string PathOf(GameObject g)
        {
            return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name;
        }

        public static void Click(string name)
        {
            var g = Find(name);
            var button = g == null ? null : g.GetComponent<Button>();
            if (button == null) { Host.Print("no button named " + name); return; }
            button.Press();
            Host.Frame();
        }

        /// <summary>Where the object is on the screen: its collider's centre, else its position.</summary>
        public static Vector2 ScreenPoint(GameObject g)
        {
            var collider = g.GetComponent<Collider2D>();
            Vector3 world = collider != null && collider.enabled ? collider.bounds.center : g.transform.position;
            return Camera.main.WorldToScreenPoint(world);
        }

        /// <summary>The object's screen point is off the 1080 x 1920 screen, where no finger reaches it (and play says so).</summary>
        static bool OffScreen(GameObject g, Vector2 point)
        {
            if (point.x >= 0f && point.x <= Screen.width && point.y >= 0f && point.y <= Screen.height) return false;
            Host.Print(g.name + " is off the screen: no finger reaches it");
            return true;
        }

        /// <summary>
        /// One finger a named object touches it, then each moves to its world point (if given) in even steps, one a frame,
        /// while a further finger on <paramref name="still"/> (if named) stays put; the fingers stay down holdSeconds,
        /// the phone is shaken if asked, and all lift.
        /// </summary>
        static void Stroke(string[] names, int steps, float holdSeconds = 0f, bool shake = false, string still = null, params Vector3[] targets)
        {
            var objects = names.Concat(still == null ? new string[0] : new[] { still }).Select(Find).ToArray();
            if (objects.Any(o => o == null)) return;
            Vector2[] from = objects.Select(ScreenPoint).ToArray();
            if (objects.Where((o, f) => OffScreen(o, from[f])).Any()) return;
            Vector2[] to = targets.Select(t => (Vector2)Camera.main.WorldToScreenPoint(t)).ToArray();
            for (int f = 0; f < objects.Length; f++) Host.Press(f, from[f]);
            Host.Frame();
            for (int i = 1; i <= steps; i++)
            {
                for (int f = 0; f < to.Length; f++) Host.Move(f, Vector2.Lerp(from[f], to[f], i / (float)steps));
                Host.Frame();
            }
            if (holdSeconds > 0f) Host.Run(holdSeconds);
            if (shake) { Host.Shake(); Host.Frame(); }
            for (int f = 0; f < objects.Length; f++) Host.Release(f);
            Host.Frame();
        }

        static void Swipe(string name, string direction)
        {
            var g = Find(name);
            if (g == null) return;
            Vector2 dir = direction == "left" ? Vector2.left : direction == "right" ? Vector2.right : direction == "up" ? Vector2.up : Vector2.down;
            Vector2 from = ScreenPoint(g);
            if (OffScreen(g, from)) return;
            Host.Press(0, from);
            Host.Frame();
            Host.Move(0, from + dir * 150f);
            Host.Frame();
            Host.Move(0, from + dir * 300f);
            Host.Frame();
            Host.Release(0);
            Host.Frame();
        }

        static void Show(string name)
        {
            if (name == null)
            {
                foreach (var t in UnityEngine.Object.FindObjectsOfType<Transform>())
                    Host.Print(PathOf(t.gameObject) + " [" + t.gameObject.tag + "] " + t.position);
                return;
            }
            var g = Find(name);
            if (g == null) return;
            Host.Print(PathOf(g) + " [" + g.tag + "] active=" + g.activeInHierarchy + " position=" + g.transform.position);
            foreach (var c in g.GetComponents<Component>().Where(c => !(c is Transform)))
            {
                Host.Print("  " + c.GetType().Name);
                foreach (var f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    object value = f.GetValue(c);
                    Host.Print("    " + f.Name + " = " + (value is UnityEngine.Object o && o != null ? o.name : value));
                }
                foreach (var p in c.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly))
                    if (p.GetIndexParameters().Length == 0 && p.CanRead) Host.Print("    " + p.Name + " = " + p.GetValue(c));
            }
        }
    }
}
