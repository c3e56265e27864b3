/*
 * Play-throughs for rooms 39 to 50, using the same Session command language as the other room
 * tests. Winning runs open the room from the menu and end with OpensAndLeadsTo. Losing runs load
 * the level in a fresh Session and check the door, the count text, printed lines, reload counts,
 * or the state of scene objects and controllers. Several rooms get a third test that waits out a
 * long period with no input and expects a Lose print or "Game over" text, followed by a second
 * load of the same level.
 */
using System.Linq;
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms39To50Tests
    {
        [Fact]
        public void Room39PullingTheStacksOntoTheFinishCellWins()
        {
            using (var s = Session.OpenedFromMenu(39))
            {
                // The 7 wait comes before any tap in both room 39 tests. The winning order is
                // MidCell then FinishCell; the lose test below swaps the two.
                s.Run("wait 7", "tap MidCell", "wait 1", "tap FinishCell", "wait 5");
                s.OpensAndLeadsTo(39);
            }
        }

        [Fact]
        public void Room39StacksLeftOffTheFinishCellLoseAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level39", "wait 7", "tap FinishCell", "wait 1", "tap MidCell", "wait 1");
                // CountText is read right after the swapped taps, before the reload, so it still
                // shows "Try again".
                Assert.Equal("Try again", s.CountText);
                s.Run("wait 3");
                // The explicit load plus one reload gives 2. DoneRooms must not list 39, because a
                // lost run may not count the room as finished.
                Assert.Equal(2, s.Loads("Level39"));
                Assert.DoesNotContain(39, s.DoneRooms());
            }
        }

        [Fact]
        public void Room39TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // No input at all, only a 70 wait after the load.
                s.Run("load Level39", "wait 70");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, s.Loads("Level39"));
            }
        }

        [Fact]
        public void Room40HandleOnLampDownAndItsBulbOpenTheDoor()
        {
            using (var s = Session.OpenedFromMenu(40))
            {
                // The Handle is tapped before the lamp is swiped down, and the Bulb only after a 1
                // wait. The next test shows the swipe has no effect while the Handle is off.
                s.Run("wait 1", "tap Handle", "swipe Lamp down", "wait 1", "tap Bulb", "wait 3");
                s.OpensAndLeadsTo(40);
            }
        }

        [Fact]
        public void Room40TheLampStaysUpWhileTheHandleIsOff()
        {
            using (var s = new Session())
            {
                s.Run("load Level40", "wait 1", "swipe Lamp down", "wait 1");
                // A localPosition.y of 6 right after the swipe shows the lamp did not move down.
                Assert.Equal(6f, s.Find("Lamp").transform.localPosition.y);
                // The Bulb is tapped both before and after the Handle, with the lamp still up. The
                // checks expect the "Bulb is off the screen" print, a shut door and no errors
                // logged by the host.
                s.Run("tap Bulb", "tap Handle", "tap Bulb", "wait 2");
                Assert.True(s.Printed("Bulb is off the screen"));
                Assert.False(s.DoorOpen);
                Assert.Empty(Host.Errors);
            }
        }

        [Fact]
        public void Room41CordsLightTheDigitsAndTheCodeOpensTheDoor()
        {
            using (var s = Session.OpenedFromMenu(41))
            {
                s.Run("wait 1", "swipe Cord1 down", "wait 1", "swipe Cord2 down", "wait 1");
                // Both digit sprites must be enabled after the two cord swipes, and before the
                // code is entered.
                Assert.True(s.Find("Digit1").GetComponent<SpriteRenderer>().enabled && s.Find("Digit2").GetComponent<SpriteRenderer>().enabled);
                // The code order is Button2 then Button1; the wrong-code test taps them the other
                // way round.
                s.Run("tap Button2", "tap Button1", "wait 2");
                s.OpensAndLeadsTo(41);
            }
        }

        [Fact]
        public void Room41AWrongCodeIsClearedAndTheDoorStaysShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level41", "wait 1", "tap Button1", "tap Button2", "wait 2");
                Assert.Equal("", s.Get<LevelController41>().currentCode);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room42AFastPullFromTheTopOpensTheDoor()
        {
            using (var s = Session.OpenedFromMenu(42))
            {
                // One drag straight to the end point counts as the fast pull.
                s.Run("wait 1", "drag Lever -1.8 1.6", "wait 2");
                s.OpensAndLeadsTo(42);
            }
        }

        [Fact]
        public void Room42ASlowPullDoesNothing()
        {
            using (var s = new Session())
            {
                // The same end point reached in two drags, first to y 2.6 and then to y 1.6,
                // counts as the slow pull. The Lever must stay active and the door shut.
                s.Run("load Level42", "wait 1", "drag Lever -1.8 2.6", "drag Lever -1.8 1.6", "wait 2");
                Assert.False(s.DoorOpen);
                Assert.True(s.Find("Lever").activeSelf);
            }
        }

        [Fact]
        public void Room43TheCodeOnThePanelOpensTheDoor()
        {
            using (var s = Session.OpenedFromMenu(43))
            {
                s.Run("wait 1", "tap Button", "tap Key2", "tap Key1", "wait 2");
                // After Key2, Key1 the object named Right must be active. ExitCodeButton is tapped
                // only after that, to close the panel before the door check.
                Assert.True(s.Find("Right").activeSelf);
                s.Run("tap ExitCodeButton");
                s.OpensAndLeadsTo(43);
            }
        }

        [Fact]
        public void Room43AWrongCodeShowsTheWrongMark()
        {
            using (var s = new Session())
            {
                // The reversed key order, Key1 then Key2, is expected to show Wrong.
                s.Run("load Level43", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 2");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room44PuttingTheTilesInOrderWins()
        {
            using (var s = Session.OpenedFromMenu(44))
            {
                s.Run("wait 7");
                // Here the solved sequence goes to Run in a single call as an array of "tap"
                // commands, after a fixed 7 wait instead of waiting on canMove.
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 5");
                s.OpensAndLeadsTo(44);
            }
        }

        [Fact]
        public void Room44TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // A 66 wait with no moves. The count text must read "Game over" before the further
                // 5 wait, and only after that wait is the second load counted.
                s.Run("load Level44", "wait 66");
                Assert.Equal("Game over", s.CountText);
                s.Run("wait 5");
                Assert.Equal(2, s.Loads("Level44"));
            }
        }

        [Fact]
        public void Room45BothHandsHeldAtOnceOpenTheDoor()
        {
            using (var s = Session.OpenedFromMenu(45))
            {
                // hold2 holds LeftHand and RightHand together, with 1 as its last argument. A
                // single "hold" in the next test holds one hand only.
                s.Run("wait 1", "hold2 LeftHand RightHand 1", "wait 1");
                s.OpensAndLeadsTo(45);
            }
        }

        [Fact]
        public void Room45AHandLetGoAloneGoesDead()
        {
            using (var s = new Session())
            {
                // LeftHand is held alone for 0.5 before both hands are held. Afterwards its touch
                // collider must be disabled and the door shut, so the later joint hold no longer
                // counts.
                s.Run("load Level45", "wait 1", "hold LeftHand 0.5", "hold2 LeftHand RightHand 1", "wait 1");
                Assert.False(s.Get<LevelController45>().touchLeftCollider.enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room49DroppingTheKeyWhileTheBarsAreAwayCracksTheSafe()
        {
            using (var s = Session.OpenedFromMenu(49))
            {
                // UntilStarted blocks first, so the waits and taps that follow are timed from the
                // room's start rather than from the load.
                s.UntilStarted();
                // Three SafeButton taps: the first after 1.2, then two more each 0.1 apart.
                s.Run("wait 1.2", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 5");
                s.OpensAndLeadsTo(49);
            }
        }

        [Fact]
        public void Room49TheKeyOnABarLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level49");
                s.UntilStarted();
                // One tap 0.5 after start is expected to set b_isLose on the GameController. The 3
                // wait that follows lets the reload happen before the load count is checked.
                s.Run("wait 0.5", "tap SafeButton", "wait 0.5");
                Assert.True(s.Get<GameController>().b_isLose);
                s.Run("wait 3");
                Assert.Equal(2, s.Loads("Level49"));
            }
        }

        [Fact]
        public void Room49TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level49", "wait 70");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, s.Loads("Level49"));
            }
        }

        [Fact]
        public void Room50TheLightsLeftDarkGiveTheCode()
        {
            using (var s = Session.OpenedFromMenu(50))
            {
                // Two Switcher taps leave Light2 dark, and two more leave Light1 dark. The code
                // Key2, Key1 is then entered on the panel opened by Button.
                s.Run("wait 1", "tap Switcher", "tap Switcher");
                Assert.False(s.Find("Light2").GetComponent<SpriteRenderer>().enabled);
                s.Run("tap Switcher", "tap Switcher");
                Assert.False(s.Find("Light1").GetComponent<SpriteRenderer>().enabled);
                s.Run("tap Button", "tap Key2", "tap Key1", "wait 2");
                s.OpensAndLeadsTo(50);
            }
        }

        [Fact]
        public void Room50AWrongCodeShowsTheWrongMark()
        {
            using (var s = new Session())
            {
                s.Run("load Level50", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 2");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
