/*
 * Checks rooms 92 to 98 by pairing each solution with a near miss. The solving test starts from
 * ReachedRoom and ends with OpensAndLeadsTo, which taps the door, checks the next level loaded,
 * checks the room was saved as done and checks that no errors were logged. The failing test uses a
 * fresh Session and asserts the door stayed shut, the loss flag was set or the room was reloaded.
 * Timed rooms wait on UntilStarted first, so their countdown does not eat into the moves.
 */
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms92To98Tests
    {
        [Fact]
        public void Room92TheHandlePutInItsSocketAndPulledDownOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(92))
            {
                // The handle goes into its socket from Slot1, then gets half a second before the
                // swipe on HandleIn.
                s.Run("load Level92", "wait 1", "tap Handle", "drag Slot1 1.6 1.5", "wait 0.5", "swipe HandleIn down", "wait 2");
                s.OpensAndLeadsTo(92);
            }
        }

        [Fact]
        public void Room92TheHandlePushedUpDoesNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level92", "wait 1", "tap Handle", "drag Slot1 1.6 1.5", "wait 0.5", "swipe HandleIn up", "wait 2");
                // Swiping up leaves the renderer of HandleInOn disabled, so the handle never shows
                // as pulled.
                Assert.False(s.Find("HandleInOn").GetComponent<SpriteRenderer>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room93EveryDialOnItsMarkOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(93))
            {
                // Dial1 is tapped once, Dial2 three times and Dial3 twice, with 0.3 s between
                // taps.
                s.Run("load Level93", "wait 1", "tap Dial1", "wait 0.3", "tap Dial2", "wait 0.3", "tap Dial2", "wait 0.3", "tap Dial2",
                    "wait 0.3", "tap Dial3", "wait 0.3", "tap Dial3", "wait 1");
                s.OpensAndLeadsTo(93);
            }
        }

        [Fact]
        public void Room93ADialTurnedPastItsMarkKeepsTheDoorShut()
        {
            using (var s = new Session())
            {
                // The only change from the solving test is a second tap on Dial1, which turns it
                // past its mark.
                s.Run("load Level93", "wait 1", "tap Dial1", "wait 0.3", "tap Dial1", "wait 0.3", "tap Dial2", "wait 0.3", "tap Dial2",
                    "wait 0.3", "tap Dial2", "wait 0.3", "tap Dial3", "wait 0.3", "tap Dial3", "wait 1");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room94DroppingTheKeyWhileTheBarsAreAwayCracksTheSafe()
        {
            using (var s = Session.ReachedRoom(94))
            {
                s.Run("load Level94");
                s.UntilStarted();
                // The three presses are timed from the end of the countdown: 1.2 s in, then 0.1 s
                // apart.
                s.Run("wait 1.2", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 0.1", "tap SafeButton", "wait 5");
                s.OpensAndLeadsTo(94);
            }
        }

        [Fact]
        public void Room94TheKeyOnABarLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level94");
                s.UntilStarted();
                s.Run("wait 0.5", "tap SafeButton", "wait 0.5");
                // A press 0.5 s after the start lands on a bar, and the controller sets b_isLose.
                Assert.True(s.Get<GameController>().b_isLose);
                s.Run("wait 3");
                // Two loads of Level94 means the room was started again after the loss.
                Assert.Equal(2, s.Loads("Level94"));
            }
        }

        [Fact]
        public void Room94TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level94");
                s.UntilStarted();
                // 33 seconds with no press runs the clock out, which also reloads the room.
                s.Run("wait 33");
                Assert.Equal(2, s.Loads("Level94"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room95TheDialsTurnedRedGreenBlueDropTheWeight()
        {
            using (var s = Session.ReachedRoom(95))
            {
                // Each button is held 2.4 s, in the order red, green, blue.
                s.Run("load Level95", "wait 2", "hold RedButton 2.4", "hold GreenButton 2.4", "hold BlueButton 2.4", "wait 2");
                s.OpensAndLeadsTo(95);
            }
        }

        [Fact]
        public void Room95AWrongColourStartsTheOrderAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level95", "wait 2", "hold RedButton 2.4", "hold BlueButton 2.4", "wait 2");
                // A wrong colour after red empties l_tappedBtns instead of keeping red.
                Assert.Empty(s.Get<LevelController95>().l_tappedBtns);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room96TheCodeOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(96))
            {
                // Key2 then Key1 opens the door. The reverse order in the next test does not.
                s.Run("load Level96", "wait 1", "tap Key2", "tap Key1", "wait 1");
                s.OpensAndLeadsTo(96);
            }
        }

        [Fact]
        public void Room96AWrongCodeKeepsTheDoorShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level96", "wait 1", "tap Key1", "tap Key2", "wait 1");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room97TheCodeOnThePanelOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(97))
            {
                s.Run("load Level97", "wait 1", "tap Button", "tap Key2", "tap Key1", "wait 1");
                // The Right mark must be active before ExitCodeButton is tapped, and only then is
                // the door checked.
                Assert.True(s.Find("Right").activeSelf);
                s.Run("tap ExitCodeButton");
                s.OpensAndLeadsTo(97);
            }
        }

        [Fact]
        public void Room97AWrongCodeShowsTheWrongMark()
        {
            using (var s = new Session())
            {
                s.Run("load Level97", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 1");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room98TheSliderHeldOutOfTheBladesReachOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(98))
            {
                // Dragging the slider away from the blade keeps the room going long enough for the
                // door to open.
                s.Run("load Level98", "wait 1", "drag Slider 2.5 -1.5 10.5", "wait 1");
                s.OpensAndLeadsTo(98);
            }
        }

        [Fact]
        public void Room98TheBladeHittingTheSliderStopsTheClock()
        {
            using (var s = new Session())
            {
                // Holding the slider in place for the same length of time leaves the door shut.
                s.Run("load Level98", "wait 1", "hold Slider 10.5", "wait 1");
                Assert.False(s.DoorOpen);
            }
        }
    }
}
