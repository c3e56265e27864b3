/*
 * Runs rooms 99 to 104, the last rooms of the game, each with its win and at least one loss. A win
 * goes through OpensAndLeadsTo. Room 104 leads to Menu instead of a next level, and also sets the
 * finish flag in SavePrefs. Timed rooms are checked by reading CountText and by counting scene
 * loads with Loads: a count of 2 means the room restarted after a loss. Rooms whose solution
 * follows a random layout fix UnityEngine.Random's seed before loading.
 */
using System.Linq;
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms99To104Tests
    {
        /// <summary>
        /// The signs in the order room 101 accepts. The failing test reads the same array reversed.
        /// </summary>
        static readonly string[] Zodiac = { "Aries", "Taurus", "Gemini", "Cancer", "Leo", "Virgo", "Libra", "Scorpio", "Sagittarius", "Capricorn", "Aquarius", "Pisces" };

        [Fact]
        public void Room99PullingTheStacksOntoTheFinishCellWins()
        {
            using (var s = Session.ReachedRoom(99))
            {
                s.Run("load Level99");
                s.UntilStarted();
                // MidCell before FinishCell wins. The losing test below taps the same two cells in
                // the opposite order.
                s.Run("tap MidCell", "wait 1", "tap FinishCell", "wait 5");
                s.OpensAndLeadsTo(99);
            }
        }

        [Fact]
        public void Room99TheStackEndingOffTheFinishCellLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level99");
                s.UntilStarted();
                s.Run("tap FinishCell", "wait 1", "tap MidCell", "wait 1");
                // After a loss the count panel shows "Try again". Three seconds later the room has
                // loaded twice.
                Assert.Equal("Try again", s.CountText);
                s.Run("wait 3");
                Assert.Equal(2, s.Loads("Level99"));
                // DoneRooms reads the progress file. It is empty here because this session never
                // saved any room.
                Assert.Empty(s.DoneRooms());
            }
        }

        [Fact]
        public void Room99TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // 37 seconds with no taps runs the clock out.
                s.Run("load Level99", "wait 37");
                Assert.Equal("Game over", s.CountText);
                s.Run("wait 4");
                Assert.Equal(2, s.Loads("Level99"));
            }
        }

        [Fact]
        public void Room100FerryingAllThreeAcrossOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(100))
            {
                // Each trip puts its passengers in and then taps Boat, waiting 1.5 s for the
                // crossing. The big one always travels alone.
                s.Run("load Level100", "wait 1", "tap Small1", "tap Small2", "tap Boat", "wait 1.5", "tap Small1", "tap Boat", "wait 1.5",
                    "tap Big", "tap Boat", "wait 1.5", "tap Small2", "tap Boat", "wait 1.5", "tap Small1", "tap Small2", "tap Boat", "wait 2");
                s.OpensAndLeadsTo(100);
            }
        }

        [Fact]
        public void Room100TheBoatLeavesNeitherEmptyNorWithTheBigOneBesideASmallOne()
        {
            using (var s = new Session())
            {
                s.Run("load Level100", "wait 1", "tap Boat", "wait 1.5");
                // Tapping the boat with no one aboard leaves it at Bottom.
                Assert.Equal(Level100BoatInfo.CurrentBoatPos.Bottom, s.Get<Level100BoatInfo>().m_currentBoatPos);
                s.Run("tap Small1", "tap Big", "wait 0.5");
                // Big cannot join a boat that already holds Small1: it stays a child of Buttons,
                // and only one tapped button is recorded.
                Assert.Equal("Buttons", s.Find("Big").transform.parent.name);
                Assert.Single(s.Get<Level100BoatInfo>().l_tapedButtons);
            }
        }

        [Fact]
        public void Room101TheSignsInTheBooksOrderAndTheBallOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(101))
            {
                s.Run("load Level101", "wait 1", "tap Book", "wait 1", "tap OpenBook");
                // Taps every sign in Zodiac order, one tap command per sign.
                s.Run(Zodiac.Select(z => "tap " + z).ToArray());
                s.Run("tap MagicBall", "wait 2");
                s.OpensAndLeadsTo(101);
            }
        }

        [Fact]
        public void Room101SignsOutOfOrderShakeTheBallAndTheBookClearsThem()
        {
            using (var s = new Session())
            {
                s.Run("load Level101", "wait 1");
                // Enumerable.Reverse yields a reversed sequence without changing the shared static
                // array, so other tests still see the original order.
                s.Run(Zodiac.Reverse().Select(z => "tap " + z).ToArray());
                s.Run("tap MagicBall", "wait 2");
                Assert.False(s.DoorOpen);
                // Tapping Book after the failed attempt clears the tapped list.
                s.Run("tap Book");
                Assert.Empty(s.Get<LevelController101>().l_tapedList);
            }
        }

        [Fact]
        public void Room102KnifeZPieceAndTheCodeOnTheWallOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(102))
            {
                // The painting must be swiped aside and the knife used from Slot1 twice before the
                // light switch and the code buttons.
                s.Run("load Level102", "wait 1", "swipe Painting right", "wait 1", "tap Knife", "drag Slot1 1.8 -1.2", "wait 1",
                    "drag Slot1 0 -2.8", "wait 1", "tap LightSwitch", "tap Button2", "tap Button1", "wait 2");
                s.OpensAndLeadsTo(102);
            }
        }

        [Fact]
        public void Room102AWrongCodeIsClearedAndTheDoorStaysShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level102", "wait 1", "tap Button1", "tap Button3", "wait 2");
                Assert.False(s.DoorOpen);
                // currentCode is private, so the test reads it by reflection. An empty string
                // shows the wrong code was cleared.
                var code = typeof(LevelController102).GetField("currentCode", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                Assert.Equal("", code.GetValue(s.Get<LevelController102>()));
            }
        }

        [Fact]
        public void Room103BreakingTheBoxesOutOfTurnLetsTriangleRectangleCircleThrough()
        {
            using (var s = Session.ReachedRoom(103))
            {
                // The seed is set before the load, so that the boxes come out the same on every
                // run.
                Random.InitState(28); // boxes: rectangle, triangle, rectangle, other, circle
                // Each "tap Box(Clone)" hits whichever box Find returns at that moment, so the
                // waits decide which box is broken.
                s.Run("load Level103", "wait 1", "tap Box(Clone)", "wait 7.5", "tap Box(Clone)", "tap Box(Clone)", "wait 6");
                s.OpensAndLeadsTo(103);
            }
        }

        [Fact]
        public void Room103ABoxOutOfTurnEmptiesTheBeltAndItStartsAgain()
        {
            using (var s = new Session())
            {
                // Same seed as the solving test, but nothing is tapped, so the belt runs on its
                // own.
                Random.InitState(28);
                s.Run("load Level103", "wait 4");
                Assert.True(s.Printed("FromBegin"));
                // By 4 seconds "FromBegin" has been printed and one type is held in
                // l_tapedObjectTypes.
                Assert.Single(s.Get<LevelController103>().l_tapedObjectTypes);
                s.Run("wait 5");
                Assert.Empty(s.Get<LevelController103>().l_tapedObjectTypes);
                // Five seconds later the list is empty and a Box(Clone) exists again, so the belt
                // has started over.
                Assert.NotNull(s.Find("Box(Clone)"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room104TheWholeBoardEndsTheGameOnTheMenusWinWindow()
        {
            using (var s = Session.ReachedRoom(104))
            {
                s.Run("load Level104");
                s.UntilStarted();
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 5");
                // The last room leads to the Menu scene instead of a Level105.
                s.OpensAndLeadsTo(104, "Menu");
                // Finishing room 104 sets IsFinish100Levels to 1, and the menu opens on its win
                // window.
                Assert.Equal(1, SavePrefs.IsFinish100Levels);
                Assert.True(s.Find("WinWindow").activeSelf);
                // The back button on the win window returns to the main window.
                s.Run("click BackButton");
                Assert.True(s.Find("MainWindow").activeSelf);
            }
        }

        [Fact]
        public void Room104TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level104", "wait 66");
                Assert.Equal("Game over", s.CountText);
                s.Run("wait 5");
                Assert.Equal(2, s.Loads("Level104"));
                // A loss in room 104 leaves IsFinish100Levels at 0.
                Assert.Equal(0, SavePrefs.IsFinish100Levels);
            }
        }
    }
}
