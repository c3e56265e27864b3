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
                case "load": SceneManager.LoadScene(arg); Host.Frame(); break;
                case "click": Click(arg); break;
                case "tap": Touch(arg, 0f); break;
                case "hold": Touch(arg, Number(words[2])); break;
                case "hold2": HoldTwo(arg, words[2], Number(words[3])); break;
                case "drag": Drag(arg, new Vector3(Number(words[2]), Number(words[3]), 0f), words.Length > 4 ? Number(words[4]) : 0f); break;
                case "dragshake": Drag(arg, new Vector3(Number(words[2]), Number(words[3]), 0f), 0f, true); break;
                case "drag2": Drag2(words); break;
                case "pull": Pull(arg, new Vector3(Number(words[2]), Number(words[3]), 0f), Number(words[4]), words.Length > 5 ? words[5] : null); break;
                case "swipe": Swipe(arg, words[2]); break;
                case "shake": Host.Shake(); Host.Frame(); break;
                case "tilt": Host.Tilt(new Vector3(Number(words[1]), Number(words[2]), words.Length > 4 ? Number(words[4]) : -1f)); if (words.Length > 3) { Host.Run(Number(words[3])); Host.Tilt(new Vector3(0f, 0f, -1f)); } else Host.Frame(); break;
                case "back": Host.PressKey(KeyCode.Escape); Host.Frame(); break;
                case "wait": Host.Run(Number(arg)); break;
                case "show": Show(arg); break;
                case "quit": Host.Quit(); return false;
                default: Host.Print("unknown command: " + line); break;
            }
            return true;
        }

        static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        /// <summary>The active object of that name (or path Parent/Child), else any of that name.</summary>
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

        static void Touch(string name, float seconds)
        {
            var g = Find(name);
            if (g == null) return;
            Host.Press(0, ScreenPoint(g));
            Host.Frame();
            if (seconds > 0f) Host.Run(seconds);
            Host.Release(0);
            Host.Frame();
        }

        /// <summary>Two fingers on two objects at once, kept down that long, then both lifted.</summary>
        static void HoldTwo(string first, string second, float seconds)
        {
            GameObject a = Find(first), b = Find(second);
            if (a == null || b == null) return;
            Host.Press(0, ScreenPoint(a));
            Host.Press(1, ScreenPoint(b));
            Host.Frame();
            Host.Run(seconds);
            Host.Release(0);
            Host.Release(1);
            Host.Frame();
        }

        static void Drag(string name, Vector3 target, float holdSeconds, bool shake = false)
        {
            var g = Find(name);
            if (g == null) return;
            Vector2 from = ScreenPoint(g), to = Camera.main.WorldToScreenPoint(target);
            Host.Press(0, from);
            Host.Frame();
            const int steps = 10;
            for (int i = 1; i <= steps; i++)
            {
                Host.Move(0, Vector2.Lerp(from, to, i / (float)steps));
                Host.Frame();
            }
            if (holdSeconds > 0f) Host.Run(holdSeconds);
            if (shake) { Host.Shake(); Host.Frame(); }
            Host.Release(0);
            Host.Frame();
        }

        /// <summary>The finger on the object moves to the world point a little each frame for that long, while a second finger (if named) keeps HOLD down.</summary>
        static void Pull(string name, Vector3 target, float seconds, string hold)
        {
            GameObject g = Find(name), h = hold == null ? null : Find(hold);
            if (g == null || hold != null && h == null) return;
            Vector2 from = ScreenPoint(g), to = Camera.main.WorldToScreenPoint(target);
            Host.Press(0, from);
            if (h != null) Host.Press(1, ScreenPoint(h));
            Host.Frame();
            int steps = Mathf.Max(1, Mathf.RoundToInt(seconds * 60f));
            for (int i = 1; i <= steps; i++)
            {
                Host.Move(0, Vector2.Lerp(from, to, i / (float)steps));
                Host.Frame();
            }
            Host.Release(0);
            if (h != null) Host.Release(1);
            Host.Frame();
        }

        /// <summary>Two fingers at once: each touches its object and moves to its world point, then both lift.</summary>
        static void Drag2(string[] w)
        {
            GameObject a = Find(w[1]), b = Find(w[4]);
            if (a == null || b == null) return;
            Vector2[] from = { ScreenPoint(a), ScreenPoint(b) };
            Vector2[] to = { Camera.main.WorldToScreenPoint(new Vector3(Number(w[2]), Number(w[3]), 0f)), Camera.main.WorldToScreenPoint(new Vector3(Number(w[5]), Number(w[6]), 0f)) };
            for (int f = 0; f < 2; f++) Host.Press(f, from[f]);
            Host.Frame();
            for (int i = 1; i <= 10; i++)
            {
                for (int f = 0; f < 2; f++) Host.Move(f, Vector2.Lerp(from[f], to[f], i / 10f));
                Host.Frame();
            }
            for (int f = 0; f < 2; f++) Host.Release(f);
            Host.Frame();
        }

        static void Swipe(string name, string direction)
        {
            var g = Find(name);
            if (g == null) return;
            Vector2 dir = direction == "left" ? Vector2.left : direction == "right" ? Vector2.right : direction == "up" ? Vector2.up : Vector2.down;
            Vector2 from = ScreenPoint(g);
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
