/*
 * Drives rooms 81 to 91 with scripted commands on a Session and checks how each ends. A solving
 * test starts from Session.ReachedRoom, so every earlier room is saved as done and the door tap in
 * OpensAndLeadsTo can save this room and load the next level. A failing test starts from a fresh
 * Session with no progress and checks that the door collider stays disabled or that the room's
 * state was reset. The using blocks are needed: Dispose resets the shared static Host and deletes
 * the session's data folder, and test parallelization is off because all sessions share that Host.
 */
using System.Linq;
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms81To91Tests
    {
        [Fact]
        public void Room81TheMaskShakenOutOfTheNetShowsTheKeyForTheLock()
        {
            using (var s = Session.ReachedRoom(81))
            {
                // Order matters: the mask only exists after the net shake, and the key is tapped
                // only after the mask has been dragged from Slot1.
                s.Run("load Level81", "wait 1", "dragshake Net 0 0", "wait 1", "tap Mask", "drag Slot1 0 -1.5", "wait 1",
                    "tap Key", "drag Slot1 1.5 1.8", "wait 1.5");
                s.OpensAndLeadsTo(81);
            }
        }

        [Fact]
        public void Room81ShakingTheNetStillInTheWaterDropsNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level81", "wait 1", "dragshake Net 0 -2", "wait 1");
                // Get uses FindObjectOfType, so null means no InventoryKeyCollide exists anywhere
                // in the scene after this shake.
                Assert.Null(s.Get<InventoryKeyCollide>());
            }
        }

        [Fact]
        public void Room82TheLeverTurnedToItsAngleLetsTheRightProngOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(82))
            {
                // The only differences from the failing test below are the point the lever arm is
                // dragged to and the prong tapped, so the door depends on both.
                s.Run("load Level82", "wait 1", "drag LeverArm -0.087 -1.5", "wait 1", "tap Prong2", "wait 2");
                s.OpensAndLeadsTo(82);
            }
        }

        [Fact]
        public void Room82AnotherProngOpensNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level82", "wait 1", "drag LeverArm 0.819 -1.926", "wait 1", "tap Prong1", "wait 2");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room83TheCodeOnThePanelOpensTheDoorToRoom84()
        {
            using (var s = Session.ReachedRoom(83))
            {
                // The same two keys as in the wrong-code test, in the opposite order, so the panel
                // checks the order of the keys and not just which keys were pressed.
                s.Run("load Level83", "wait 1", "tap Button", "tap Key2", "tap Key1", "wait 2", "tap ExitCodeButton");
                s.OpensAndLeadsTo(83);
            }
        }

        [Fact]
        public void Room83AWrongCodeShowsTheWrongMark()
        {
            using (var s = new Session())
            {
                s.Run("load Level83", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 2");
                // activeSelf reads the object's own active flag, whatever state its parents are
                // in.
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room85TheFourPatternsOnTheBoardOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(85))
            {
                s.Run("load Level85", "wait 1", "tap Board");
                // Four rounds, each picking one pattern button, then Lights, then a 4-second wait
                // before the next round.
                foreach (string button in new[] { "B11", "B22", "B33", "B44" }) s.Run("tap " + button, "tap Lights", "wait 4");
                s.Run("wait 1");
                s.OpensAndLeadsTo(85);
            }
        }

        [Fact]
        public void Room85AWrongPatternStartsFromTheFirstAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level85", "wait 1", "tap Board", "tap B11", "tap Lights", "wait 4");
                // After one correct round the win count is 1.
                Assert.Equal(1, s.Get<LevelController85>().m_winCount);
                // A second Lights tap with no new pattern chosen counts as wrong. The room prints
                // "From begin" (Printed matches a substring of any host line) and the count drops
                // back to 0.
                s.Run("tap Lights", "wait 2");
                Assert.True(s.Printed("From begin"));
                Assert.Equal(0, s.Get<LevelController85>().m_winCount);
            }
        }

        [Fact]
        public void Room86BothCirclesUprightAndThePhoneUpsideDownOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(86))
            {
                // Both circles are dragged before the tilt. The failing test below drags only the
                // upper circle, which shows that the tilt does nothing until both are set.
                s.Run("load Level86", "wait 1", "drag UpperCircle 0 -2", "drag LowerCircle -1 -3", "tilt 0 1 1", "wait 2");
                s.OpensAndLeadsTo(86);
            }
        }

        [Fact]
        public void Room86TurningThePhoneBeforeTheCirclesAreUprightDoesNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level86", "wait 1", "drag UpperCircle 0 -2", "tilt 0 1 1", "wait 2");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room87TheWheelHeldWhileTheRopeIsPulledTearsIt()
        {
            using (var s = Session.ReachedRoom(87))
            {
                // The trailing Wheel argument is what sets these pulls apart from the free-wheel
                // test below.
                s.Run("load Level87", "wait 1", "pull RopePull 2 -4 1 Wheel", "pull RopePull 2 -3 0.5 Wheel", "pull RopePull 2 2 4 Wheel", "wait 2");
                // The three-argument Assert.Equal compares after rounding to 3 decimal places, so
                // 2.0004 would still pass.
                Assert.Equal(2f, s.Find("RopePull").transform.position.y, 3);
                s.OpensAndLeadsTo(87);
            }
        }

        [Fact]
        public void Room87TheRopePulledWithTheWheelFreeOnlyTurnsTheWheel()
        {
            using (var s = new Session())
            {
                s.Run("load Level87", "wait 1", "pull RopePull 2 2 4", "wait 2");
                Assert.NotEqual(0f, s.Find("Wheel").transform.localEulerAngles.z);
                // With the wheel free, the wheel's z angle changes but BigRope stays at local x
                // 0.3, so nothing is torn.
                Assert.Equal(0.3f, s.Find("BigRope").transform.localPosition.x, 3);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room87TheRopeFollowsItsFingerAfterTheFingerOnTheWheelLifts()
        {
            using (var s = new Session())
            {
                s.Run("load Level87", "wait 1");
                // Finger 0 holds the wheel and finger 1 grabs the rope before the same frame.
                // Finger 0 then lifts a frame before finger 1 moves, which leaves the rope with
                // only its own finger.
                Host.Press(0, Camera.main.WorldToScreenPoint(s.Find("Wheel").transform.position));
                Host.Press(1, Camera.main.WorldToScreenPoint(s.Find("RopePull").transform.position));
                Host.Frame();
                Host.Release(0);
                Host.Frame();
                Host.Move(1, Camera.main.WorldToScreenPoint(new Vector3(2f, 0f, 0f)));
                Host.Frame();
                // The rope's y now matches the y of the point finger 1 moved to, so the rope
                // follows it once the wheel finger is gone.
                Assert.Equal(0f, s.Find("RopePull").transform.position.y, 3);
            }
        }

        [Fact]
        public void Room88TheSpraysChaseTheSpidersAndTheRacketSweepsTheEightWebs()
        {
            using (var s = Session.ReachedRoom(88))
            {
                s.Run("load Level88", "wait 1", "tap Racket", "tap Spray", "drag Slot2 0 4", "wait 1.5", "drag Slot2 0 -1.5", "wait 1.5");
                // Eight drags of Slot1, one for each web position listed.
                foreach (string place in new[] { "-2 3", "2 3", "-2 1.5", "2 1.5", "-2 0", "2 0", "-1.2 -1.5", "1.2 -1.5" })
                    s.Run("drag Slot1 " + place + " 3.1");
                s.Run("wait 1");
                s.OpensAndLeadsTo(88);
            }
        }

        [Fact]
        public void Room89PuttingTheCardsInOrderWins()
        {
            using (var s = Session.ReachedRoom(89))
            {
                s.Run("load Level89");
                // Polls in 0.05 s steps, 20 s at most, until endCountBeforeStart is set, so no tap
                // lands during the countdown.
                s.UntilStarted();
                // Solve reads the board shown by ST_PuzzleDisplay, and each entry it returns
                // becomes one tap command, sent in order.
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 5");
                s.OpensAndLeadsTo(89);
            }
        }

        [Fact]
        public void Room89TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level89", "wait 66");
                // 66 seconds with no moves runs the clock out. Five seconds later Loads counts two
                // "Level89 loaded" lines: the first load and the restart.
                Assert.Equal("Game over", s.CountText);
                s.Run("wait 5");
                Assert.Equal(2, s.Loads("Level89"));
            }
        }

        [Fact]
        public void Room90TheFallenHammerBreaksTheWallTheBricksAndTheBoardedDoor()
        {
            using (var s = Session.ReachedRoom(90))
            {
                // The tilt comes before the tap on the hammer.
                s.Run("load Level90", "wait 1", "tilt 0 0 0.5 1", "tap Hammer", "drag Slot1 0 1.5", "wait 0.5");
                // Each brick takes two taps and the boarded door five before the room counts as
                // solved.
                foreach (string brick in new[] { "Brick1", "Brick2", "Brick3" }) s.Run("tap " + brick, "tap " + brick);
                for (int i = 0; i < 5; i++) s.Run("tap BrokenDoor");
                s.Run("wait 1");
                s.OpensAndLeadsTo(90);
            }
        }

        [Fact]
        public void Room91TheButtonsInTheRightOrderOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(91))
            {
                // The order Btn3, Btn1, Btn4, Btn2 is the one this room accepts.
                s.Run("load Level91", "wait 1", "tap Btn3", "tap Btn1", "tap Btn4", "tap Btn2", "wait 1");
                s.OpensAndLeadsTo(91);
            }
        }

        [Fact]
        public void Room91AWrongButtonStartsTheOrderAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level91", "wait 1", "tap Btn3", "tap Btn5", "wait 1");
                // One wrong button after a correct first one empties the pushed-buttons list, so
                // the order has to be entered again from the start.
                Assert.Empty(s.Get<LevelController91>().l_buttonsPushed);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
