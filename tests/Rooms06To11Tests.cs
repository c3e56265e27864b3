/*
 * Plays rooms 6 to 11 through Session commands (load, wait, tap, swipe, drag) and checks each
 * room's level controller and scene objects. Each room has a solving test, which starts from a
 * session that has reached the room and ends in OpensAndLeadsTo. Its failure tests run on a new
 * session and check that the door stays shut, objects stay put or the room restarts.
 */
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms06To11Tests
    {
        [Fact]
        public void Room6PressingTheLampsBlinkCountsOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(6))
            {
                // Taps the lamps in the order 4, 2, 5, 1; any other order clears the code.
                s.Run("load Level6", "wait 1", "tap Button4", "tap Button2", "tap Button5", "tap Button1", "wait 2");
                s.OpensAndLeadsTo(6);
            }
        }

        [Fact]
        public void Room6AWrongCodeIsClearedAndTheDoorStaysShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level6", "wait 1", "tap Button1", "tap Button2", "tap Button3", "tap Button5", "wait 2");
                // A wrong four-tap code leaves currentCode empty and the door shut.
                Assert.Equal("", s.Get<LevelController6>().currentCode);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room7CrowbarLittleDoorAndKeyOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(7))
            {
                // After each item is tapped, Slot1 is dragged to the given x and y: first the
                // crowbar to the little door, then the key to the lock.
                s.Run("load Level7", "wait 1", "swipe Closet left", "wait 1", "tap Crowbar", "drag Slot1 1.56 0.4", "wait 1",
                    "swipe LittleDoor up", "wait 1", "tap Key", "drag Slot1 0.9 1.5", "wait 2");
                s.OpensAndLeadsTo(7);
            }
        }

        [Fact]
        public void Room7TheLittleDoorWillNotSlideUpBeforeItIsPried()
        {
            using (var s = new Session())
            {
                s.Run("load Level7", "wait 1", "swipe Closet left", "wait 1", "swipe LittleDoor up", "wait 1");
                // Without the crowbar, the little door stays at local y 0.4 and the key collider
                // behind it stays off.
                Assert.Equal(0.4f, s.Find("LittleDoor").transform.localPosition.y, 3);
                Assert.False(s.Get<LevelController7>().keyLeftCollider.enabled);
            }
        }

        [Fact]
        public void Room8TheTorchLitAtTheCandleBurnsTheCurtain()
        {
            using (var s = Session.ReachedRoom(8))
            {
                // The torch is held at the candle first, then moved to the curtain with a third
                // number of 3. The fire test below uses 1 there, and the curtain survives with the
                // timer back at 0.
                s.Run("load Level8", "wait 1", "drag Torch 1.8 0.5", "wait 1.5", "drag Torch 0 1.8 3", "wait 2");
                s.OpensAndLeadsTo(8);
            }
        }

        [Fact]
        public void Room8AnUnlitTorchDoesNotBurnTheCurtain()
        {
            using (var s = new Session())
            {
                // An unlit torch held at the curtain burns nothing.
                s.Run("load Level8", "wait 1", "drag Torch 0 1.8 3", "wait 2");
                Assert.True(s.Find("Curtain").activeSelf);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room8TakingTheTorchAwayTooSoonPutsTheFireOut()
        {
            using (var s = new Session())
            {
                s.Run("load Level8", "wait 1", "drag Torch 1.8 0.5", "wait 1.5", "drag Torch 0 1.8 1", "wait 3");
                Assert.True(s.Find("Curtain").activeSelf);
                Assert.Equal(0f, s.Get<LevelController8>().time);
            }
        }

        [Fact]
        public void Room9GatheringTheCardsOnTheFinishCellOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(9))
            {
                // The room gets 7 s before the first cell tap and 5 s after the last one before
                // the door is checked.
                s.Run("load Level9", "wait 7", "tap CellB2", "wait 1", "tap CellB3", "wait 5");
                s.OpensAndLeadsTo(9);
            }
        }

        [Fact]
        public void Room9AMoveThatLeavesNoMoveLosesAndRestartsTheRoom()
        {
            using (var s = new Session())
            {
                // Host.Lines is cleared after the Lose2 line, so the later scene-loaded line can
                // only come from a reload within the next 4 s.
                s.Run("load Level9", "wait 7", "tap CellA1", "wait 1");
                Assert.True(s.Printed("Lose2"));
                Host.Lines.Clear();
                s.Run("wait 4");
                Assert.True(s.Printed("scene Level9 loaded"));
            }
        }

        [Fact]
        public void Room9RunningOutOfTimeEndsTheGame()
        {
            using (var s = new Session())
            {
                // After 67 s StopkaController marks the game as lost, and the room reloads within
                // another 4 s.
                s.Run("load Level9", "wait 67");
                Assert.True(s.Get<StopkaController>().b_gameLoose);
                Host.Lines.Clear();
                s.Run("wait 4");
                Assert.True(s.Printed("scene Level9 loaded"));
            }
        }

        [Fact]
        public void Room11TheKeyBehindTheFirstPictureOpensTheLockBehindTheThird()
        {
            using (var s = Session.ReachedRoom(11))
            {
                // Swiping Picture1 up frees the key and swiping Picture3 up shows the lock; Slot1
                // is then dragged onto the lock.
                s.Run("load Level11", "wait 1", "swipe Picture1 up", "wait 2", "tap Key", "swipe Picture3 up", "wait 2",
                    "drag Slot1 1.8 0.3", "wait 2");
                s.OpensAndLeadsTo(11);
            }
        }

        [Fact]
        public void Room11APictureSwipedDownStaysOnTheWall()
        {
            using (var s = new Session())
            {
                // Swiping down leaves Picture1 at world y 3.2 and keeps the key collider off.
                s.Run("load Level11", "wait 1", "swipe Picture1 down", "wait 2");
                Assert.Equal(3.2f, s.Find("Picture1").transform.position.y, 3);
                Assert.False(s.Get<LevelController11>().keyCollider.enabled);
            }
        }
    }
}
