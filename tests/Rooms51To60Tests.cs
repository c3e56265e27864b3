/*
 * Play-throughs for rooms 51 to 60. Three private helpers shorten the tests: Taps builds repeated
 * tap commands, Play loads a room and runs moves in a new Session, and StaysShut wraps Play to
 * assert that the door did not open. Winning runs go through Session.SolvesFromMenu with 5 as its
 * second argument, and losing runs check the door, printed lines, reload counts or a UI fill
 * value.
 */
using System.Linq;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class Rooms51To60Tests
    {
        /// <summary>
        /// Repeats one "tap" command; Taps("UpButton1", 3) gives three "tap UpButton1" entries,
        /// which the room tests join with Concat.
        /// </summary>
        static string[] Taps(string name, int times) { return Enumerable.Repeat("tap " + name, times).ToArray(); }

        /// <summary>A session that has loaded the room and played the moves.</summary>
        static Session Play(int room, params string[] moves)
        {
            // Loads the room and waits 1 before the moves, then waits 4 after them and asserts
            // that no host errors were logged. The returned Session is not disposed here, so each
            // caller must dispose it, as the using blocks do.
            var s = new Session();
            s.Run("load Level" + room, "wait 1");
            s.Run(moves);
            s.Run("wait 4");
            Assert.Empty(Host.Errors);
            return s;
        }

        static void StaysShut(int room, params string[] moves)
        {
            // Disposes the session as soon as the door check has run.
            using (var s = Play(room, moves)) Assert.False(s.DoorOpen);
        }

        [Fact]
        public void Room51LightTheWinButtons() { Session.SolvesFromMenu(51, 5, "tap Button1", "tap Button3", "tap Button5"); }

        [Fact]
        public void Room51AnOtherButtonLitKeepsTheDoorShut() { StaysShut(51, "tap Button1", "tap Button2", "tap Button3", "tap Button5"); }

        /// <summary>
        /// Three, seven and five taps on the three up buttons set the wheels. The wrong-number test
        /// taps UpButton3 six times instead of five, and does so first.
        /// </summary>
        [Fact]
        public void Room52SetTheWheels() { Session.SolvesFromMenu(52, 5, Taps("UpButton1", 3).Concat(Taps("UpButton2", 7)).Concat(Taps("UpButton3", 5)).ToArray()); }

        [Fact]
        public void Room52AWrongNumberKeepsTheDoorShut() { StaysShut(52, Taps("UpButton3", 6).Concat(Taps("UpButton1", 3)).Concat(Taps("UpButton2", 7)).ToArray()); }

        /// <summary>
        /// Three, two and four taps on the pictures. The wrong test taps Picture1 four times, one
        /// past the winning count.
        /// </summary>
        [Fact]
        public void Room53ShowTheWinImage() { Session.SolvesFromMenu(53, 5, Taps("Picture1", 3).Concat(Taps("Picture2", 2)).Concat(Taps("Picture3", 4)).ToArray()); }

        [Fact]
        public void Room53APicturePastTheWinImageKeepsTheDoorShut() { StaysShut(53, Taps("Picture1", 4).Concat(Taps("Picture2", 2)).Concat(Taps("Picture3", 4)).ToArray()); }

        /// <summary>
        /// LowCell comes before FinishCell after a 6 wait; the lose test below uses the reverse
        /// order.
        /// </summary>
        [Fact]
        public void Room54StackTheCardsOnTheFinishCell() { Session.SolvesFromMenu(54, 5, "wait 6", "tap LowCell", "wait 1", "tap FinishCell"); }

        [Fact]
        public void Room54StackingThemElsewhereLosesAndReloads()
        {
            using (var s = Play(54, "wait 6", "tap FinishCell", "wait 1", "tap LowCell"))
            {
                // After the reversed order, expects the "Lose2" print and a second load of
                // Level54.
                Assert.True(s.Printed("Lose2"));
                Assert.Equal(2, s.Loads("Level54"));
            }
        }

        [Fact]
        public void Room54TimeRunningOutReloads()
        {
            // Play adds its own 4 wait after the 70 one before the reload count is read.
            using (var s = Play(54, "wait 70")) Assert.Equal(2, s.Loads("Level54"));
        }

        [Fact]
        public void Room55TypeTheCode() { Session.SolvesFromMenu(55, 5, "tap Button", "tap Key2", "tap Key1"); }

        [Fact]
        public void Room55AWrongCodeShowsWrong()
        {
            using (var s = new Session())
            {
                s.Run("load Level55", "wait 1", "tap Button", "tap Key1", "tap Key2", "wait 2");
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room56PressInOrder() { Session.SolvesFromMenu(56, 5, "tap Button2", "tap Button4", "tap Button1", "tap Button3"); }

        /// <summary>
        /// Button1 is pressed out of turn after Button2, and the rest of the order is then pressed
        /// from that point, so the door must stay shut.
        /// </summary>
        [Fact]
        public void Room56AWrongPressStartsTheOrderAgain() { StaysShut(56, "tap Button2", "tap Button1", "tap Button4", "tap Button1", "tap Button3"); }

        [Fact]
        public void Room57PressRowByRow() { Session.SolvesFromMenu(57, 5, "tap B1", "tap B4", "tap B5"); }

        /// <summary>
        /// B6 is tapped between B1 and B4, breaking the winning B1, B4, B5 run.
        /// </summary>
        [Fact]
        public void Room57AWrongPressStartsOver() { StaysShut(57, "tap B1", "tap B6", "tap B4", "tap B5"); }

        [Fact]
        public void Room58LightTheSixLamps()
        {
            // Seventeen arrow taps in a fixed order are expected to light all six lamps.
            Session.SolvesFromMenu(58, 5, "tap Left", "tap Right", "tap Down", "tap Up", "tap Left", "tap Right", "tap Down", "tap Left", "tap Up", "tap Right",
                "tap Right", "tap Down", "tap Left", "tap Down", "tap Up", "tap Right", "tap Left");
        }

        [Fact]
        public void Room58AWrongSequencePutsTheLampsOut()
        {
            using (var s = new Session())
            {
                s.Run("load Level58", "wait 1", "tap Left", "tap Right");
                // Lamp4 is lit after Left, Right, the first two taps of the winning sequence.
                Assert.True(s.Find("Lamp4").GetComponent<SpriteRenderer>().enabled);
                // Four Up taps break the sequence; after a 2 wait Lamp4 must be dark again and the
                // door shut.
                s.Run(Taps("Up", 4));
                s.Run("wait 2");
                Assert.False(s.Find("Lamp4").GetComponent<SpriteRenderer>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room59PutTheTilesInOrder()
        {
            using (var s = Session.OpenedFromMenu(59))
            {
                s.Run("wait 7");
                // The tiles are tapped after a fixed 7 wait, in the order the solver gives, all in
                // one Run call.
                s.Run(SlidingPuzzle.Solve(s.Get<ST_PuzzleDisplay>()).Select(t => "tap " + t).ToArray());
                s.Run("wait 4");
                s.OpensAndLeadsTo(59);
            }
        }

        [Fact]
        public void Room59TimeRunningOutReloads()
        {
            using (var s = Play(59, "wait 70")) Assert.Equal(2, s.Loads("Level59"));
        }

        /// <summary>
        /// Thirty-two taps on the Knocker, each followed by a 0.3 wait, giving 64 commands and 9.6
        /// of waiting in total.
        /// </summary>
        [Fact]
        public void Room60KnockUntilTheBarIsFull() { Session.SolvesFromMenu(60, 5, Enumerable.Range(0, 32).SelectMany(i => new[] { "tap Knocker", "wait 0.3" }).ToArray()); }

        [Fact]
        public void Room60StoppingTooSoonEmptiesTheBar()
        {
            using (var s = new Session())
            {
                s.Run("load Level60", "wait 1");
                // Only fifteen taps at the same 0.3 pace. Then a 5 wait with no taps, after which
                // the KnockBar image's fillAmount must be exactly 0.
                s.Run(Enumerable.Range(0, 15).SelectMany(i => new[] { "tap Knocker", "wait 0.3" }).ToArray());
                s.Run("wait 5");
                Assert.Equal(0f, s.Find("KnockBar").GetComponent<Image>().fillAmount);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
