using System.Linq;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class Rooms51To60Tests
    {
        static bool DoorOpen(Session s) { return s.Get<DoorController>().doorCollider.enabled; }

        static string[] Taps(string name, int times) { return Enumerable.Repeat("tap " + name, times).ToArray(); }

        static int Loads(string scene) { return Host.Lines.Count(l => l.Contains("scene " + scene + " loaded")); }

        /// <summary>A player who has done the rooms before it opens the room from the menu's level list.</summary>
        static void Reach(Session s, int room)
        {
            var progress = DataSerialiser.Load("LevelProgress");
            for (int n = 1; n < room; n++) progress.recipeData.Add(new DataHolder { levelIndex = n, isComplete = true });
            progress.Save();
            s.Restart();
            s.Run("click PlayButton", "click LevelButton" + room, "wait 1");
        }

        /// <summary>Plays the room from the level list to its door and checks that the game went on and saved the room as done.</summary>
        static void Solve(int room, params string[] moves)
        {
            using (var s = new Session())
            {
                Reach(s, room);
                s.Run(moves);
                s.Run("wait 5");
                Assert.True(DoorOpen(s));
                s.Run("tap Door", "wait 2");
                Assert.True(s.WentTo("Level" + (room + 1)));
                Assert.Contains(room, s.DoneRooms());
                Assert.Empty(Host.Errors);
            }
        }

        /// <summary>A session that has loaded the room and played the moves.</summary>
        static Session Play(int room, params string[] moves)
        {
            var s = new Session();
            s.Run("load Level" + room, "wait 1");
            s.Run(moves);
            s.Run("wait 4");
            Assert.Empty(Host.Errors);
            return s;
        }

        static void StaysShut(int room, params string[] moves)
        {
            using (var s = Play(room, moves)) Assert.False(DoorOpen(s));
        }

        [Fact]
        public void Room51LightTheWinButtons() { Solve(51, "tap Button1", "tap Button3", "tap Button5"); }

        [Fact]
        public void Room51AnOtherButtonLitKeepsTheDoorShut() { StaysShut(51, "tap Button1", "tap Button2", "tap Button3", "tap Button5"); }

        [Fact]
        public void Room52SetTheWheels() { Solve(52, Taps("UpButton1", 3).Concat(Taps("UpButton2", 7)).Concat(Taps("UpButton3", 5)).ToArray()); }

        [Fact]
        public void Room52AWrongNumberKeepsTheDoorShut() { StaysShut(52, Taps("UpButton3", 6).Concat(Taps("UpButton1", 3)).Concat(Taps("UpButton2", 7)).ToArray()); }

        [Fact]
        public void Room53ShowTheWinImage() { Solve(53, Taps("Picture1", 3).Concat(Taps("Picture2", 2)).Concat(Taps("Picture3", 4)).ToArray()); }

        [Fact]
        public void Room53APicturePastTheWinImageKeepsTheDoorShut() { StaysShut(53, Taps("Picture1", 4).Concat(Taps("Picture2", 2)).Concat(Taps("Picture3", 4)).ToArray()); }

        [Fact]
        public void Room54StackTheCardsOnTheFinishCell() { Solve(54, "wait 6", "tap LowCell", "wait 1", "tap FinishCell"); }

        [Fact]
        public void Room54StackingThemElsewhereLosesAndReloads()
        {
            using (var s = Play(54, "wait 6", "tap FinishCell", "wait 1", "tap LowCell"))
            {
                Assert.True(s.Printed("Lose2"));
                Assert.Equal(2, Loads("Level54"));
            }
        }

        [Fact]
        public void Room54TimeRunningOutReloads()
        {
            using (var s = Play(54, "wait 70")) Assert.Equal(2, Loads("Level54"));
        }

        [Fact]
        public void Room55TypeTheCode() { Solve(55, "tap Button", "tap Key2", "tap Key1"); }

        [Fact]
        public void Room55AWrongCodeShowsWrong()
        {
            using (var s = new Session())
            {
                s.Run("load Level55", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 2");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(DoorOpen(s));
            }
        }

        [Fact]
        public void Room56PressInOrder() { Solve(56, "tap Button2", "tap Button4", "tap Button1", "tap Button3"); }

        [Fact]
        public void Room56AWrongPressStartsTheOrderAgain() { StaysShut(56, "tap Button2", "tap Button1", "tap Button4", "tap Button1", "tap Button3"); }

        [Fact]
        public void Room57PressRowByRow() { Solve(57, "tap B1", "tap B4", "tap B5"); }

        [Fact]
        public void Room57AWrongPressStartsOver() { StaysShut(57, "tap B1", "tap B6", "tap B4", "tap B5"); }

        [Fact]
        public void Room58LightTheSixLamps()
        {
            Solve(58, "tap Left", "tap Right", "tap Down", "tap Up", "tap Left", "tap Right", "tap Down", "tap Left", "tap Up", "tap Right",
                "tap Right", "tap Down", "tap Left", "tap Down", "tap Up", "tap Right", "tap Left");
        }

        [Fact]
        public void Room58AWrongSequencePutsTheLampsOut()
        {
            using (var s = new Session())
            {
                s.Run("load Level58", "wait 1", "tap Left", "tap Right");
                Assert.True(s.Find("Lamp4").GetComponent<SpriteRenderer>().enabled);
                s.Run(Taps("Up", 4));
                s.Run("wait 2");
                Assert.False(s.Find("Lamp4").GetComponent<SpriteRenderer>().enabled);
                Assert.False(DoorOpen(s));
            }
        }

        [Fact]
        public void Room59PutTheTilesInOrder()
        {
            using (var s = new Session())
            {
                Reach(s, 59);
                s.Run("wait 6");
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 4", "tap Door", "wait 2");
                Assert.True(s.WentTo("Level60"));
                Assert.Contains(59, s.DoneRooms());
                Assert.Empty(Host.Errors);
            }
        }

        [Fact]
        public void Room59TimeRunningOutReloads()
        {
            using (var s = Play(59, "wait 70")) Assert.Equal(2, Loads("Level59"));
        }

        [Fact]
        public void Room60KnockUntilTheBarIsFull() { Solve(60, Enumerable.Range(0, 32).SelectMany(i => new[] { "tap Knocker", "wait 0.3" }).ToArray()); }

        [Fact]
        public void Room60StoppingTooSoonEmptiesTheBar()
        {
            using (var s = new Session())
            {
                s.Run("load Level60", "wait 1");
                s.Run(Enumerable.Range(0, 15).SelectMany(i => new[] { "tap Knocker", "wait 0.3" }).ToArray());
                s.Run("wait 5");
                Assert.Equal(0f, s.Find("KnockBar").GetComponent<Image>().fillAmount);
                Assert.False(DoorOpen(s));
            }
        }
    }
}
