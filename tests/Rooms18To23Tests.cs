/*
 * Plays rooms 18 to 23, with helpers for the rooms that need timing or computed answers. A frame
 * loop times taps against the safe's moving bars, a command builder turns the wheels, and a rule
 * check picks the number buttons. Solving tests start from ReachedRoom and end with
 * OpensAndLeadsTo. Failure tests start a new session and check that the door stays shut, the
 * wheels reset or the room reloads.
 */
using System.Collections.Generic;
using System.Linq;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class Rooms18To23Tests
    {
        [Fact]
        public void Room18DropBothBoxesIntoTheHoles()
        {
            using (var s = Session.ReachedRoom(18))
            {
                s.Run("load Level18", "wait 1", "drag Box1 -1.6 1.5", "wait 2", "drag Box2 1.6 1.5", "wait 2");
                s.OpensAndLeadsTo(18);
            }
        }

        [Fact]
        public void Room18OneBoxInPlaceKeepsTheDoorShut()
        {
            using (var s = new Session())
            {
                // One box alone leaves the door shut after 3 s.
                s.Run("load Level18", "wait 1", "drag Box1 -1.6 1.5", "wait 3");
                Assert.False(s.DoorOpen);
            }
        }

        /// <summary>Waits out the count: the bars show up and start moving.</summary>
        static void WaitForBars(Session s) { s.Until(() => s.Get<MoveObjectControll>() != null); }

        /// <summary>Watches the safe as a player does, and taps while the next row's bar is off to a side.</summary>
        static void CrackSafe(Session s)
        {
            WaitForBars(s);
            for (int i = 1; i <= 4; i++)
            {
                // For each of the four bars, steps up to 600 frames while the bar is within 1.2 of
                // x 0, then taps. After 600 frames it taps anyway, then waits 0.05 before watching
                // the next bar.
                for (int f = 0; f < 600 && Mathf.Abs(s.Find("Bar" + i).transform.position.x) < 1.2f; f++) Host.Frame();
                s.Run("tap ClickCollider", "wait 0.05");
            }
        }

        [Fact]
        public void Room19DropThePinPastEveryBar()
        {
            using (var s = Session.ReachedRoom(19))
            {
                s.Run("load Level19");
                CrackSafe(s);
                s.Run("wait 4");
                s.OpensAndLeadsTo(19);
            }
        }

        [Fact]
        public void Room19DroppingIntoABarStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level19");
                WaitForBars(s);
                // Tapping as soon as the bars move drops the pin into a bar, and the room is
                // loaded a second time.
                s.Run("tap ClickCollider", "wait 3");
                Assert.Equal(2, s.Loads("Level19"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room19TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // Letting 40 s pass also reloads the room.
                s.Run("load Level19", "wait 40");
                Assert.Equal(2, s.Loads("Level19"));
            }
        }

        [Fact]
        public void Room20ShakeDownTheKeyAndOpenTheLock()
        {
            using (var s = Session.ReachedRoom(20))
            {
                // Three shakes 2 s apart bring the item down. It is then taken into the inventory
                // and Slot1 is dragged to x 0, y -0.3.
                s.Run("load Level20", "wait 1", "shake", "wait 2", "shake", "wait 2", "shake", "wait 2",
                    "tap ItemToInventory", "drag Slot1 0 -0.3", "wait 2");
                s.OpensAndLeadsTo(20);
            }
        }

        [Fact]
        public void Room21TiltTheBallUpToTheButton()
        {
            using (var s = Session.ReachedRoom(21))
            {
                // Tilts upward with the numbers 0, 0.6 and 2, and the ball must reach the button.
                s.Run("load Level21", "wait 1", "tilt 0 0.6 2", "wait 2");
                s.OpensAndLeadsTo(21);
            }
        }

        static string[] TurnWheels(params int[] taps)
        {
            // Builds the Level22 commands: taps[i] taps on wheel i+1, each followed by a 0.25
            // wait, then the button and a 5 s wait. TurnWheels(2, 3, 4, 6) gives 2+3+4+6 = 15
            // wheel taps.
            var commands = new List<string> { "load Level22", "wait 1" };
            for (int i = 0; i < taps.Length; i++)
                for (int t = 0; t < taps[i]; t++) commands.AddRange(new[] { "tap Wheel" + (i + 1), "wait 0.25" });
            commands.AddRange(new[] { "tap Button", "wait 5" });
            return commands.ToArray();
        }

        [Fact]
        public void Room22TurnEachWheelByItsStepsThenPressTheButton()
        {
            using (var s = Session.ReachedRoom(22))
            {
                s.Run(TurnWheels(2, 3, 4, 6));
                s.OpensAndLeadsTo(22);
            }
        }

        [Fact]
        public void Room22AWheelOffItsStepResetsTheWheels()
        {
            using (var s = new Session())
            {
                s.Run(TurnWheels(2, 3, 4, 5));
                Assert.False(s.DoorOpen);
                // With Wheel4 turned 5 steps instead of 6, the button leaves the door shut and
                // Wheel4 back at a z angle of 0.
                Assert.Equal(0f, s.Find("Wheel4").transform.localEulerAngles.z, 2);
            }
        }

        static readonly string[] buttons = { "ButtonGreen", "ButtonRed", "ButtonGrey" };

        static bool Right(string button, int n)
        {
            // Green is right for multiples of 3, Red for odd numbers, and Grey when exactly one of
            // these holds. Traces: 9 fits Green and Red, 6 fits Green and Grey, 7 fits Red and
            // Grey, and 4 fits none.
            bool odd = n % 2 != 0, third = n % 3 == 0;
            return button == "ButtonGreen" ? third : button == "ButtonRed" ? odd : odd != third;
        }

        static int Shown(Session s)
        {
            // The two digit sprites are named by their digits and read as tens and ones: sprites 4
            // and 2 give 42.
            return int.Parse(s.Find("FirstNumber").GetComponent<Image>().sprite.name) * 10 + int.Parse(s.Find("SecondNumber").GetComponent<Image>().sprite.name);
        }

        /// <summary>Answers until that many right in a row (a number that no button fits breaks the row).</summary>
        static void AnswerRight(Session s, int inARow)
        {
            for (int row = 0, tries = 0; row < inARow && tries < 500; tries++)
            {
                // Buttons are checked in array order, so 9 is answered with Green. When none fits,
                // Green is tapped and the row restarts at 0. The 500 tries bound the loop.
                string right = buttons.FirstOrDefault(b => Right(b, Shown(s)));
                row = right == null ? 0 : row + 1;
                s.Run("tap " + (right ?? "ButtonGreen"));
            }
        }

        [Fact]
        public void Room23SixRightAnswersInARow()
        {
            using (var s = Session.ReachedRoom(23))
            {
                s.Run("load Level23", "wait 1");
                AnswerRight(s, 6);
                s.Run("wait 1");
                s.OpensAndLeadsTo(23);
            }
        }

        [Fact]
        public void Room23AWrongAnswerStartsTheCountAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level23", "wait 1");
                AnswerRight(s, 5);
                // Some button is always wrong, because Grey fails whenever Green and Red both
                // hold, so First always finds one.
                s.Run("tap " + buttons.First(b => !Right(b, Shown(s))));
                AnswerRight(s, 1);
                s.Run("wait 1");
                Assert.False(s.DoorOpen);
            }
        }
    }
}
