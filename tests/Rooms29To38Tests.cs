/*
 * Play-throughs for rooms 29 to 38. Each test drives a Session with text commands such as "tap",
 * "drag", "swipe" and "wait", then checks what followed. Winning runs either hand a whole command
 * list to Session.SolvesFromMenu or open the room through Session.OpenedFromMenu and finish with
 * OpensAndLeadsTo. Losing runs load the level directly in a new Session and assert on the door,
 * printed text, reload counts or a controller field. Every session is disposed through using, or
 * by the SolvesFromMenu helper itself.
 */
using System.Linq;
using DraleRa;
using Xunit;

namespace Tests
{
    public class Rooms29To38Tests
    {
        [Fact]
        public void Room29PutTheTilesInOrder()
        {
            using (var s = Session.OpenedFromMenu(29))
            {
                var board = s.Get<ST_PuzzleDisplay>();
                // Blocks until the board's canMove flag is true, so the solved sequence is played
                // only after the board reports it can take moves.
                s.Until(() => board.canMove);
                // SlidingPuzzle.Solve reads the current board and yields tile names in move order,
                // and each one becomes its own "tap" command run in turn.
                foreach (string tile in SlidingPuzzle.Solve(board)) s.Run("tap " + tile);
                s.Run("wait 5");
                s.OpensAndLeadsTo(29);
            }
        }

        [Fact]
        public void Room29TimeRunsOutAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                // One explicit load plus a 75 wait with no input, so the room is left to run out
                // of time on its own.
                s.Run("load Level29", "wait 75");
                Assert.True(s.Printed("Lose"));
                // A count of 2 means the explicit load plus exactly one more load of Level29 set
                // off by the loss.
                Assert.Equal(2, s.Loads("Level29"));
            }
        }

        [Fact]
        public void Room30SwipeThePanelForThreeKeys()
        {
            // Three rounds, one per key: swipe the top panel, tap the revealed ItemToInventory
            // object, then drag Slot1 to a point. The three drop points differ, and each round's
            // swipes follow its own left or right pattern with a 0.5 wait after each swipe.
            Session.SolvesFromMenu(30, 3, "swipe Top left", "wait 0.5", "tap ItemToInventory", "drag Slot1 -2 3.8",
                "swipe Top right", "wait 0.5", "swipe Top right", "wait 0.5", "tap ItemToInventory1", "drag Slot1 2 3.8",
                "swipe Top left", "wait 0.5", "swipe Top left", "wait 0.5", "tap ItemToInventory2", "drag Slot1 1.3 1.8");
        }

        [Fact]
        public void Room31PressTheArrowsInOrder()
        {
            Session.SolvesFromMenu(31, 3, "tap LeftButton", "tap UpButton", "tap RightButton", "tap UpButton");
        }

        [Fact]
        public void Room31AWrongOrderStartsOver()
        {
            using (var s = new Session())
            {
                // The same four arrows as the winning order, but with Left, Right, Up, Up instead
                // of Left, Up, Right, Up. The final 3 wait gives the room time to react before the
                // checks.
                s.Run("load Level31", "wait 1", "tap LeftButton", "tap RightButton", "tap UpButton", "tap UpButton", "wait 3");
                Assert.False(s.DoorOpen);
                // An empty tapList shows the wrong sequence was thrown away rather than kept as a
                // partial entry.
                Assert.Empty(s.Get<LevelController31>().tapList);
            }
        }

        [Fact]
        public void Room32ReadTheProjectorsEnterTheCodeAndRate()
        {
            using (var s = Session.OpenedFromMenu(32))
            {
                // Button1 is tapped twice; the code digits 3, 3, 8, 5, 9 are tapped between and
                // after those presses, and RateButton is then clicked rather than tapped.
                s.Run("wait 1", "tap Button1", "tap 3", "tap Button1", "tap 3", "tap 8", "tap 5", "tap 9", "wait 1", "click RateButton");
                // Checks that the rate click printed a store-page link line.
                Assert.True(s.Printed("[url] http://play.google.com/store/apps/details?id="));
                s.Run("wait 2");
                s.OpensAndLeadsTo(32);
            }
        }

        [Fact]
        public void Room32AWrongCodeIsCleared()
        {
            using (var s = new Session())
            {
                s.Run("load Level32", "wait 1", "tap 3", "tap 5", "tap 8", "tap 9", "wait 3");
                Assert.False(s.DoorOpen);
                // After a wrong four-digit entry and a 3 wait, the controller's currentCode is
                // expected back at the empty string.
                Assert.Equal("", s.Get<LevelController32>().currentCode);
            }
        }

        [Fact]
        public void Room33TurnThePiecesOfBothPicturesUpright()
        {
            // Two rounds of three piece drags, each piece dropped on the same three points.
            // Tapping Button with a 3 wait between the rounds is what moves play from the first
            // picture (Piece1 to Piece3) to the second (Piece4 to Piece5 to Piece6).
            Session.SolvesFromMenu(33, 3, "drag Piece1 -1.6 0.8", "wait 1", "drag Piece2 -1.5 2.3", "wait 1", "drag Piece3 1.6 3.8", "wait 1",
                "tap Button", "wait 3", "drag Piece4 -1.6 0.8", "wait 1", "drag Piece5 -1.5 2.3", "wait 1", "drag Piece6 1.6 3.8");
        }

        [Fact]
        public void Room34DropThePinWhileTheBarsRest()
        {
            using (var s = Session.OpenedFromMenu(34))
            {
                var safe = s.Get<SafeCrackerController>();
                s.Until(() => safe.canMove);
                // The 1.3 wait after canMove sets when the three ClickCollider taps land. The lose
                // test taps after only 0.2, so this delay is what decides win or loss.
                s.Run("wait 1.3", "tap ClickCollider", "tap ClickCollider", "tap ClickCollider");
                s.Run("wait 5");
                s.OpensAndLeadsTo(34);
            }
        }

        [Fact]
        public void Room34APinThatMeetsABarLosesAndTheRoomStartsAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level34");
                var safe = s.Get<SafeCrackerController>();
                s.Until(() => safe.canMove);
                // Tapping 0.2 after canMove, instead of the winning run's 1.3, is expected to lose
                // and reload Level34.
                s.Run("wait 0.2", "tap ClickCollider", "wait 3");
                Assert.Equal(2, s.Loads("Level34"));
                // GameController.repeatLevel is static, so its value survives this session's
                // disposal; the next line puts it back.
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
                Assert.Equal(2, s.Loads("Level34"));
            }
        }

        [Fact]
        public void Room36OpenTheCodePanelAndEnterTheCode()
        {
            Session.SolvesFromMenu(36, 3, "tap Button", "tap 2", "tap 1");
        }

        [Fact]
        public void Room36AWrongCodeShowsWrong()
        {
            using (var s = new Session())
            {
                // Button is tapped to open the code panel first. The digits 1, 1 differ from the
                // winning 2, 1.
                s.Run("load Level36", "wait 1", "tap Button", "tap 1", "tap 1", "wait 3");
                // Expects the object named Wrong to be active after the bad entry.
                Assert.True(s.Find("Wrong").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room37LightEveryZ()
        {
            // Z1 to Z4 are tapped once each, in order.
            Session.SolvesFromMenu(37, 3, "tap Z1", "tap Z2", "tap Z3", "tap Z4");
        }

        [Fact]
        public void Room38EnterTheCode()
        {
            Session.SolvesFromMenu(38, 3, "tap 2", "tap 1");
        }

        [Fact]
        public void Room38AWrongCodeIsCleared()
        {
            using (var s = new Session())
            {
                // The digits 1, 1 instead of the winning 2, 1; the 3 wait lets the room clear the
                // entry before the checks.
                s.Run("load Level38", "wait 1", "tap 1", "tap 1", "wait 3");
                Assert.False(s.DoorOpen);
                Assert.Equal("", s.Get<LevelController38>().currentCode);
            }
        }
    }
}
