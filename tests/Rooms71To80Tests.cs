/*
 * Play-throughs for rooms 71 to 80. They check winning input orders and the reset that follows a
 * wrong move, inspecting controller counters, positions, collider flags and sprite states. Room 73
 * keeps its opening commands in a shared array, and two tests run a prefix of it or all of it
 * before their own steps. Winning runs start from Session.ReachedRoom, load the level explicitly
 * and end with OpensAndLeadsTo. The safe, sliding-puzzle and time-out tests follow the same timing
 * pattern as the earlier rooms.
 */
using System.Linq;
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms71To80Tests
    {
        [Fact]
        public void Room71SwipingEachStoneItsWayInTurnOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(71))
            {
                // Stone1 to Stone4 are swiped up, left, down and right in turn, with a 1 wait
                // after each so each move can finish.
                s.Run("load Level71", "wait 1", "swipe Stone1 up", "wait 1", "swipe Stone2 left", "wait 1", "swipe Stone3 down", "wait 1",
                    "swipe Stone4 right", "wait 3");
                s.OpensAndLeadsTo(71);
            }
        }

        [Fact]
        public void Room71AStoneSwipedTheWrongWaySendsThemAllBack()
        {
            using (var s = new Session())
            {
                // Stone2 is swiped right instead of left as the second move.
                s.Run("load Level71", "wait 1", "swipe Stone1 up", "wait 1", "swipe Stone2 right", "wait 3");
                // m_winCounter is back to 0, and Stone1 is back at world y -2, compared to three
                // decimal places. Stone1's collider is enabled again while Stone2's stays off, so
                // only the first stone can be moved.
                Assert.Equal(0, s.Get<LevelController71>().m_winCounter);
                Assert.Equal(-2f, s.Find("Stone1").transform.position.y, 3);
                Assert.True(s.Find("Stone1").GetComponent<BoxCollider2D>().enabled);
                Assert.False(s.Find("Stone2").GetComponent<BoxCollider2D>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room72SlidingTheBlocksInTheirOrderOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(72))
            {
                // The block order is 3, 1, 4, 2, each block swiped in its own direction.
                s.Run("load Level72", "wait 1", "swipe Block3 down", "wait 1", "swipe Block1 up", "wait 1", "swipe Block4 left", "wait 1",
                    "swipe Block2 right", "wait 3");
                s.OpensAndLeadsTo(72);
            }
        }

        [Fact]
        public void Room72ABlockOutOfOrderSendsThemAllBack()
        {
            using (var s = new Session())
            {
                // Block2 comes second instead of Block1.
                s.Run("load Level72", "wait 1", "swipe Block3 down", "wait 1", "swipe Block2 right", "wait 1");
                // l_tapCounter is empty and Block3 is back at world y -2. Light3 is dark again,
                // and the door is shut.
                Assert.Empty(s.Get<LevelController72>().l_tapCounter);
                Assert.Equal(-2f, s.Find("Block3").transform.position.y, 3);
                Assert.False(s.Find("Light3").GetComponent<SpriteRenderer>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        /// <summary>
        /// Nine commands: load, take the knife, drag it from Slot1, open the picture lock, turn
        /// Dial1, then a final 0.5 wait. Take(7) keeps everything before the Dial1 drag.
        /// </summary>
        static readonly string[] Room73Open =
            { "load Level73", "wait 1", "tap Knife", "drag Slot1 1.8 1.8", "wait 1.5", "tap PictureLock", "wait 0.5", "drag Dial1 -0.7 -1.5", "wait 0.5" };

        [Fact]
        public void Room73KnifeLockAndDialsTurnedUprightOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(73))
            {
                s.Run(Room73Open);
                // Dial2 and Dial3 are dragged to points 1.5 apart on x, all at y -1.5, the same y
                // as Dial1's drag.
                s.Run("drag Dial2 0.8 -1.5", "wait 0.5", "drag Dial3 2.3 -1.5", "wait 1");
                s.OpensAndLeadsTo(73);
            }
        }

        [Fact]
        public void Room73ADialPulledTheWrongWayHandsTheTurnBack()
        {
            using (var s = new Session())
            {
                s.Run(Room73Open);
                // Dial2 is pulled to a point below and left of its winning point.
                s.Run("drag Dial2 0.613 -2.014", "wait 0.5");
                // Dial1's collider is enabled again and Dial2's is off, so control goes back to
                // the first dial.
                Assert.True(s.Find("Dial1").GetComponent<CircleCollider2D>().enabled);
                Assert.False(s.Find("Dial2").GetComponent<CircleCollider2D>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room73ADialTurnedQuicklyNearItsHubStillTurnsUpright()
        {
            using (var s = new Session())
            {
                // Runs the opening without its Dial1 drag and final wait, so this test can supply
                // its own Dial1 drag.
                s.Run(Room73Open.Take(7).ToArray());
                // Dial1 goes to x -1.3 instead of -0.7. Dial2's collider must then be enabled,
                // which means Dial1 still counted as turned.
                s.Run("drag Dial1 -1.3 -1.5", "wait 0.5");
                Assert.True(s.Find("Dial2").GetComponent<CircleCollider2D>().enabled);
            }
        }

        [Fact]
        public void Room74PuttingTheTilesInOrderOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(74))
            {
                s.Run("load Level74");
                // Waits for the room's start before asking the solver for moves, instead of the
                // fixed 7 wait used in rooms 44 and 59.
                s.UntilStarted();
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 4");
                s.OpensAndLeadsTo(74);
            }
        }

        [Fact]
        public void Room74TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level74", "wait 66");
                // "Game over" must show after the 66 wait. The reload is counted only after a
                // further 5 wait.
                Assert.Equal("Game over", s.CountText);
                s.Run("wait 5");
                Assert.Equal(2, s.Loads("Level74"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room75BothGaugesPumpedFullAtOnceOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(75))
            {
                s.Run("load Level75", "wait 1");
                // Eight up swipes, then five down swipes on the Pump, thirteen commands in all.
                s.Run(Enumerable.Repeat("swipe Pump up", 8).Concat(Enumerable.Repeat("swipe Pump down", 5)).ToArray());
                s.Run("wait 1");
                s.OpensAndLeadsTo(75);
            }
        }

        [Fact]
        public void Room76BothRingsSwipedApartAtOnceOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(76))
            {
                // drag2 moves LeftRing and RightRing in one command, each to its own point,
                // pulling them apart.
                s.Run("load Level76", "wait 1", "drag2 LeftRing -2.5 -1.5 RightRing 2.5 -1.5", "wait 4");
                s.OpensAndLeadsTo(76);
            }
        }

        [Fact]
        public void Room76RingsSwipedTheSameWayStayShut()
        {
            using (var s = new Session())
            {
                // LeftRing goes to x 0 instead of -2.5, so both rings move toward the right.
                // LeftRing's collider must stay enabled.
                s.Run("load Level76", "wait 1", "drag2 LeftRing 0 -1.5 RightRing 2.5 -1.5", "wait 4");
                Assert.True(s.Find("LeftRing").GetComponent<CircleCollider2D>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room77TheCodeTwoOneOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(77))
            {
                s.Run("load Level77", "wait 1", "tap Button2", "tap Button1", "wait 1");
                s.OpensAndLeadsTo(77);
            }
        }

        [Fact]
        public void Room77AWrongCodeIsClearedForTheNextTry()
        {
            using (var s = new Session())
            {
                // The reversed code comes first. The correct code entered in the same session
                // afterwards must still open the door, showing that the wrong entry was cleared.
                s.Run("load Level77", "wait 1", "tap Button1", "tap Button2", "wait 1");
                Assert.False(s.DoorOpen);
                s.Run("tap Button2", "tap Button1", "wait 1");
                Assert.True(s.DoorOpen);
            }
        }

        [Fact]
        public void Room78EveryCellInItsColourOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(78))
            {
                // Box opens the grid. RedButton then picks a colour for Cell11, Cell21 and Cell12,
                // and BlueButton for Cell31, Cell32 and Cell22.
                s.Run("load Level78", "wait 1", "tap Box", "tap RedButton", "tap Cell11", "tap Cell21", "tap Cell12",
                    "tap BlueButton", "tap Cell31", "tap Cell32", "tap Cell22", "wait 2");
                s.OpensAndLeadsTo(78);
            }
        }

        [Fact]
        public void Room78ACellAwayFromItsColourStaysBlank()
        {
            using (var s = new Session())
            {
                // With red chosen, Cell12 is painted first and Cell21 next.
                s.Run("load Level78", "wait 1", "tap Box", "tap RedButton", "tap Cell12", "tap Cell21", "wait 1");
                // The paths name each cell's Paint child. Cell21 stays unpainted while Cell12 is
                // painted.
                Assert.False(s.Find("Cell21/Paint").GetComponent<SpriteRenderer>().enabled);
                Assert.True(s.Find("Cell12/Paint").GetComponent<SpriteRenderer>().enabled);
            }
        }

        [Fact]
        public void Room78AColourFirstTappedOnAFilledCellStillStartsAnywhere()
        {
            using (var s = new Session())
            {
                // Blue's first tap lands on Cell11, which red already filled. Cell31 must still
                // accept blue paint after that.
                s.Run("load Level78", "wait 1", "tap Box", "tap RedButton", "tap Cell11", "tap BlueButton", "tap Cell11", "tap Cell31", "wait 1");
                Assert.True(s.Find("Cell31/Paint").GetComponent<SpriteRenderer>().enabled);
            }
        }

        [Fact]
        public void Room79DroppingTheKeyWhileTheBarsAreAwayCracksTheSafe()
        {
            using (var s = Session.ReachedRoom(79))
            {
                s.Run("load Level79");
                s.UntilStarted();
                // The same timing as the room 49 win: taps at 1.2 after start, then two more 0.1
                // apart.
                s.Run("wait 1.2", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 5");
                s.OpensAndLeadsTo(79);
            }
        }

        [Fact]
        public void Room79TheKeyOnABarLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level79");
                s.UntilStarted();
                // One tap at 0.5 after start sets b_isLose, and after a 3 wait the reload is
                // counted.
                s.Run("wait 0.5", "tap SafeButton", "wait 0.5");
                Assert.True(s.Get<GameController>().b_isLose);
                s.Run("wait 3");
                Assert.Equal(2, s.Loads("Level79"));
            }
        }

        [Fact]
        public void Room79TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // A 70 wait with no input.
                s.Run("load Level79", "wait 70");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, s.Loads("Level79"));
            }
        }

        [Fact]
        public void Room80ThePhoneTurnedFaceDownDropsTheStoneOffTheDoor()
        {
            using (var s = Session.ReachedRoom(80))
            {
                // A four-number tilt, then one tap on the Stone; a 1 wait follows before the door
                // check.
                s.Run("load Level80", "wait 1", "tilt 0 0 0.5 1", "tap Stone", "wait 1");
                s.OpensAndLeadsTo(80);
            }
        }
    }
}
