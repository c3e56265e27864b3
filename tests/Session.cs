using System;
using System.IO;
using System.Linq;
using Play;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    /// <summary>One player's game: a reset host over its own empty data folder, started on the menu.</summary>
    public class Session : IDisposable
    {
        /// <summary>
        /// Each session gets its own temp folder. The GUID in "N" form is 32 hex digits, so two
        /// sessions never share saved data.
        /// </summary>
        public readonly string DataFolder = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

        public Session()
        {
            // Environment variables are process-wide, and Host is static. That is why tests do not
            // run in parallel.
            Environment.SetEnvironmentVariable("GAME_DATA", DataFolder);
            // Setting null removes GAME_ONLINE for this process.
            Environment.SetEnvironmentVariable("GAME_ONLINE", null);
            Start();
        }

        public void Start()
        {
            // Host is reset before each start, so lines and errors from an earlier run are not
            // counted.
            Host.Reset();
            Game.Start();
        }

        /// <summary>A player who has done rooms 1 to room - 1 (so that finishing this room saves it as done).</summary>
        public static Session ReachedRoom(int room)
        {
            var s = new Session();
            // The progress file in the new folder has rooms 1 to room - 1 added as done. For
            // ReachedRoom(71), that is 70 entries.
            var progress = DraleRa.DataSerialiser.Load("LevelProgress");
            for (int n = 1; n < room; n++) progress.recipeData.Add(new DraleRa.DataHolder { levelIndex = n, isComplete = true });
            progress.Save();
            // The game is started again, so it begins from the saved progress rather than from
            // what it read at its first start.
            s.Restart();
            return s;
        }

        /// <summary>A player who has done rooms 1 to room - 1 opens the room from the menu's level list.</summary>
        public static Session OpenedFromMenu(int room)
        {
            var s = ReachedRoom(room);
            s.Run("click PlayButton", "click LevelButton" + room);
            return s;
        }

        /// <summary>A player who has reached the room opens it from the level list, makes the moves, lets the game run <paramref name="settle"/> seconds and goes through the open door.</summary>
        public static void SolvesFromMenu(int room, int settle, params string[] moves)
        {
            using (var s = OpenedFromMenu(room))
            {
                s.Run("wait 1");
                s.Run(moves);
                s.Run("wait " + settle);
                s.OpensAndLeadsTo(room);
            }
        }

        /// <summary>Quits the game and starts it again on the same saved data.</summary>
        public void Restart()
        {
            Host.Quit();
            Start();
        }

        public void Run(params string[] commands)
        {
            foreach (string c in commands) Game.Command(c);
        }

        public GameObject Find(string name) { return Game.Find(name); }

        /// <summary>Lets the game run until the condition holds (20 s at the most).</summary>
        public void Until(Func<bool> ready)
        {
            // 400 waits of 0.05 s make 20 s. If the condition never holds, this returns silently,
            // and the caller's asserts then fail.
            for (int i = 0; i < 400 && !ready(); i++) Run("wait 0.05");
        }

        /// <summary>Lets a timed mini-game run until its count before the start has ended (it is shorter on a replay).</summary>
        public void UntilStarted() { Until(() => Get<DraleRa.GameController>().endCountBeforeStart); }

        /// <summary>The room's door is open (its collider takes taps).</summary>
        public bool DoorOpen { get { return Get<DraleRa.DoorController>().doorCollider.enabled; } }

        /// <summary>The words of a timed mini-game's count panel ("3, 2, 1", then those of a win or a loss).</summary>
        public string CountText { get { return Find("CountText").GetComponent<UnityEngine.UI.Text>().text; } }

        /// <summary>How many times the scene has been loaded.</summary>
        public int Loads(string scene) { return Host.Lines.Count(l => l == "scene " + scene + " loaded"); }

        /// <summary>The room's door was opened and tapped: the game went on to that scene (loaded, or Unity's error for a room with no code).</summary>
        public bool WentTo(string scene)
        {
            // A room with no scene still counts as reached when Unity reports that it could not
            // load it.
            return Printed("scene " + scene + " loaded") || Printed("Scene '" + scene + "' couldn't be loaded");
        }

        /// <summary>The solved room's door is open; a tap on it saves the room as done and goes on (to the next room unless named).</summary>
        public void OpensAndLeadsTo(int room, string next = null)
        {
            Assert.True(DoorOpen);
            // Two seconds give the next scene time to load.
            Run("tap Door", "wait 2");
            Assert.True(WentTo(next ?? "Level" + (room + 1)));
            Assert.Contains(room, DoneRooms());
            // Any error logged during the run fails the win.
            Assert.Empty(Host.Errors);
        }

        /// <summary>The rooms saved as done in the progress file.</summary>
        public int[] DoneRooms()
        {
            return DraleRa.DataSerialiser.Load("LevelProgress").recipeData.Where(d => d.isComplete).Select(d => d.levelIndex).ToArray();
        }

        /// <summary>
        /// This returns null when no object of the type is found.
        /// </summary>
        public T Get<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }

        /// <summary>
        /// The match is on a substring, so a line only needs to contain the text.
        /// </summary>
        public bool Printed(string line) { return Host.Lines.Any(l => l.Contains(line)); }

        public void Dispose()
        {
            Host.Reset();
            // The host is reset before its folder is deleted, with all its contents.
            if (Directory.Exists(DataFolder)) Directory.Delete(DataFolder, true);
        }
    }
}
