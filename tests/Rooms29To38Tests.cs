using System;
using System.Linq;
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms29To38Tests
    {
        /// <summary>A player who has done the rooms before this one opens it from the level list.</summary>
        static Session Opens(int room)
        {
            var s = new Session();
            var progress = DataSerialiser.Load("LevelProgress");
            for (int i = 1; i < room; i++) progress.recipeData.Add(new DataHolder { levelIndex = i, isComplete = true });
            progress.Save();
            s.Restart();
            s.Run("click PlayButton", "click LevelButton" + room);
            return s;
        }

        /// <summary>Plays a room from the level list to its open door and checks that it led on and was saved as done.</summary>
        static void Solves(int room, params string[] commands)
        {
            using (var s = Opens(room))
            {
                s.Run("wait 1");
                s.Run(commands);
                LeadsOn(s, room, "wait 3");
            }
        }

        static void LeadsOn(Session s, int room, string wait)
        {
            s.Run(wait, "tap Door", "wait 2");
            Assert.True(s.WentTo("Level" + (room + 1)));
            Assert.Contains(room, s.DoneRooms());
            Assert.Empty(Host.Errors);
        }

        /// <summary>Lets the game run until the mini-game is ready (the count before it is shorter on a replay).</summary>
        static void Until(Session s, Func<bool> ready)
        {
            for (int i = 0; i < 400 && !ready(); i++) s.Run("wait 0.05");
        }

        static int Loads(string scene) { return Host.Lines.Count(l => l == "scene " + scene + " loaded"); }

        [Fact]
        public void Room29PutTheTilesInOrder()
        {
            using (var s = Opens(29))
            {
                var board = s.Get<ST_PuzzleDisplay>();
                Until(s, () => board.canMove);
                foreach (string tile in SlidingPuzzle.Solve(board)) s.Run("tap " + tile);
                LeadsOn(s, 29, "wait 5");
            }
        }

        [Fact]
        public void Room29TimeRunsOutAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level29", "wait 75");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, Loads("Level29"));
            }
        }

        [Fact]
        public void Room30SwipeThePanelForThreeKeys()
        {
            Solves(30, "swipe Top left", "wait 0.5", "tap ItemToInventory", "drag Slot1 -2 3.8",
                "swipe Top right", "wait 0.5", "swipe Top right", "wait 0.5", "tap ItemToInventory1", "drag Slot1 2 3.8",
                "swipe Top left", "wait 0.5", "swipe Top left", "wait 0.5", "tap ItemToInventory2", "drag Slot1 1.3 1.8");
        }

        [Fact]
        public void Room31PressTheArrowsInOrder()
        {
            Solves(31, "tap LeftButton", "tap UpButton", "tap RightButton", "tap UpButton");
        }

        [Fact]
        public void Room31AWrongOrderStartsOver()
        {
            using (var s = new Session())
            {
                s.Run("load Level31", "wait 1", "tap LeftButton", "tap RightButton", "tap UpButton", "tap UpButton", "wait 3");
                Assert.False(s.Get<DoorController>().doorCollider.enabled);
                Assert.Empty(s.Get<LevelController31>().tapList);
            }
        }

        [Fact]
        public void Room32ReadTheProjectorsEnterTheCodeAndRate()
        {
            using (var s = Opens(32))
            {
                s.Run("wait 1", "tap Button1", "tap 3", "tap Button1", "tap 3", "tap 8", "tap 5", "tap 9", "wait 1", "click RateButton");
                Assert.True(s.Printed("[url] http://play.google.com/store/apps/details?id="));
                LeadsOn(s, 32, "wait 2");
            }
        }

        [Fact]
        public void Room32AWrongCodeIsCleared()
        {
            using (var s = new Session())
            {
                s.Run("load Level32", "wait 1", "tap 3", "tap 5", "tap 8", "tap 9", "wait 3");
                Assert.False(s.Get<DoorController>().doorCollider.enabled);
                Assert.Equal("", s.Get<LevelController32>().currentCode);
            }
        }

        [Fact]
        public void Room33TurnThePiecesOfBothPicturesUpright()
        {
            Solves(33, "drag Piece1 -1.6 0.8", "wait 1", "drag Piece2 -1.5 2.3", "wait 1", "drag Piece3 1.6 3.8", "wait 1",
                "tap Button", "wait 3", "drag Piece4 -1.6 0.8", "wait 1", "drag Piece5 -1.5 2.3", "wait 1", "drag Piece6 1.6 3.8");
        }

        [Fact]
        public void Room34DropThePinWhileTheBarsRest()
        {
            using (var s = Opens(34))
            {
                var safe = s.Get<SafeCrackerController>();
                Until(s, () => safe.canMove);
                s.Run("wait 1.3", "tap ClickCollider", "tap ClickCollider", "tap ClickCollider");
                LeadsOn(s, 34, "wait 5");
            }
        }

        [Fact]
        public void Room34APinThatMeetsABarLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level34");
                var safe = s.Get<SafeCrackerController>();
                Until(s, () => safe.canMove);
                s.Run("wait 0.2", "tap ClickCollider", "wait 3");
                Assert.Equal(2, Loads("Level34"));
                Assert.True(GameController.repeatLevel);
                GameController.repeatLevel = false;   // as a fresh start of the game has it, for the tests after this one
            }
        }

        [Fact]
        public void Room34TimeRunsOutAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level34", "wait 75");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, Loads("Level34"));
            }
        }

        [Fact]
        public void Room36OpenTheCodePanelAndEnterTheCode()
        {
            Solves(36, "tap Button", "tap 2", "tap 1");
        }

        [Fact]
        public void Room36AWrongCodeShowsWrong()
        {
            using (var s = new Session())
            {
                s.Run("load Level36", "wait 1", "tap Button", "tap 1", "tap 1", "wait 3");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.Get<DoorController>().doorCollider.enabled);
            }
        }

        [Fact]
        public void Room37LightEveryZ()
        {
            Solves(37, "tap Z1", "tap Z2", "tap Z3", "tap Z4");
        }

        [Fact]
        public void Room38EnterTheCode()
        {
            Solves(38, "tap 2", "tap 1");
        }

        [Fact]
        public void Room38AWrongCodeIsCleared()
        {
            using (var s = new Session())
            {
                s.Run("load Level38", "wait 1", "tap 1", "tap 1", "wait 3");
                Assert.False(s.Get<DoorController>().doorCollider.enabled);
                Assert.Equal("", s.Get<LevelController38>().currentCode);
            }
        }
    }
}
