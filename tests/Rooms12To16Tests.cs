/*
 * Plays rooms 12 to 16: keypad codes, two sliding panels, the sliding-tile board, two planks and a
 * stroke over strings. Solving tests start from ReachedRoom and end with OpensAndLeadsTo. Failure
 * tests use a new session and check that the door is shut and, where it matters, where the objects
 * were left. Input is built from command strings, including tap lists built with LINQ and the
 * two-finger drag2 and pull commands.
 */
using System.Linq;
using DraleRa;
using Xunit;

namespace Tests
{
    public class Rooms12To16Tests
    {
        [Fact]
        public void Room12TheKeypadCodeOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(12))
            {
                s.Run("load Level12", "wait 1");
                // Each digit of the string becomes one tap command, so "9512357" gives seven taps:
                // Button9, Button5, Button1 and so on.
                s.Run("9512357".Select(d => "tap Button" + d).ToArray());
                s.Run("wait 1");
                s.OpensAndLeadsTo(12);
            }
        }

        [Fact]
        public void Room12AWrongCodeIsWipedOut()
        {
            using (var s = new Session())
            {
                s.Run("load Level12", "wait 1");
                s.Run("1234567".Select(d => "tap Button" + d).ToArray());
                // Seven wrong digits leave currentCode empty, so the entry is wiped rather than
                // kept.
                Assert.Equal("", s.Get<LevelController12>().currentCode);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room13PullingBothPanelsApartAtOnceOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(13))
            {
                // drag2 moves both panels in one gesture, LeftDoor to x -2.81 and RightDoor to x
                // 2.6.
                s.Run("load Level13", "wait 1", "drag2 LeftDoor -2.81 1.8 RightDoor 2.6 1.8", "wait 1");
                s.OpensAndLeadsTo(13);
            }
        }

        [Fact]
        public void Room13OnePanelAloneSlidesBack()
        {
            using (var s = new Session())
            {
                s.Run("load Level13", "wait 1", "drag LeftDoor -2.81 1.8", "wait 1.5");
                Assert.False(s.DoorOpen);
                // Dragged alone, LeftDoor goes back to world x -0.375, the mirror of RightDoor's
                // 0.375 in the next test.
                Assert.Equal(-0.375f, s.Find("LeftDoor").transform.position.x, 3);
            }
        }

        [Fact]
        public void Room13AFingerOnEmptySpaceLeavesThePanelUnderTheOtherFinger()
        {
            using (var s = new Session())
            {
                // The first finger goes down on the empty middle of the room (where the SwipeController stands) and moves right.
                s.Run("load Level13", "wait 1", "pull SwipeController 2.8 0.3 0.5 RightDoor");
                Assert.Equal(0.375f, s.Find("RightDoor").transform.position.x, 3);
            }
        }

        [Fact]
        public void Room14PuttingTheBoardInOrderOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(14))
            {
                s.Run("load Level14", "wait 7");
                // SlidingPuzzle.Solve reads the board after the 7 s start and returns tile names,
                // and each name becomes one tap.
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(tile => "tap " + tile).ToArray());
                s.Run("wait 4");
                s.OpensAndLeadsTo(14);
            }
        }

        [Fact]
        public void Room14TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // After 67 s Lose is printed and taps on every tile move nothing. 3 s later
                // Level14 has been loaded a second time.
                s.Run("load Level14", "wait 67");
                Assert.True(s.Printed("Lose"));
                var board = s.Get<ST_PuzzleDisplay>();
                var before = board.allPuzzleTile.Select(t => t.transform.localPosition).ToArray();
                s.Run(board.allPuzzleTile.Select(t => "tap " + t.name).ToArray());
                Assert.Equal(before, board.allPuzzleTile.Select(t => t.transform.localPosition));
                s.Run("wait 3");
                Assert.Equal(2, s.Loads("Level14"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room15BothPlanksOnTheirButtonsOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(15))
            {
                // Doska1 and Doska3 are turned onto their buttons, and the door opens after the
                // 2.5 s wait.
                s.Run("load Level15", "wait 1", "drag Doska1 -2 -0.5", "drag Doska3 -2 -2.5", "wait 2.5");
                s.OpensAndLeadsTo(15);
            }
        }

        [Fact]
        public void Room15APlankTurnedOffItsButtonNoLongerCounts()
        {
            using (var s = new Session())
            {
                // Doska1 is turned onto its button and then off again, so oneButtonCollide is
                // false even with Doska3 in place.
                s.Run("load Level15", "wait 1", "drag Doska1 -2 -0.5", "drag Doska1 3 -0.5", "drag Doska3 -2 -2.5", "wait 2.5");
                Assert.False(s.Get<LevelController15>().oneButtonCollide);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room15APlankTurnedShortOfItsButtonDoesNotPressIt()
        {
            using (var s = new Session())
            {
                // These points fall short of the button positions used in the solving test, so
                // neither plank presses its button.
                s.Run("load Level15", "wait 1", "drag Doska3 -0.6 -2.6", "drag Doska1 -0.532 0.786", "wait 2.5");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room16OneStrokeOverTheFirstThirdAndSixthStringOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(16))
            {
                // One drag from First to x 2.6, y -2 crosses the strings in a single stroke; the
                // next test starts from Six and moves the other way, and nothing happens.
                s.Run("load Level16", "wait 1", "drag First 2.6 -2", "wait 2");
                s.OpensAndLeadsTo(16);
            }
        }

        [Fact]
        public void Room16TheStringsInTheWrongOrderDoNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level16", "wait 1", "drag Six -2.6 -2", "wait 2");
                Assert.False(s.DoorOpen);
            }
        }
    }
}
