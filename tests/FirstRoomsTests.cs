/*
 * Plays the first rooms as Session scripts, one command string per step, such as tap, hold, drag,
 * shake or wait. Passing plays go through PlayToNext, which ends by asserting that the door opens
 * and leads on from the room. Each failing play builds its own Session and loads the room, then
 * checks that the door stays shut and reads the room state that the wrong move left behind.
 */
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    /// <summary>Rooms 2, 3, 4, 5 and 10: each played to its door, and each wrong move their code checks.</summary>
    public class FirstRoomsTests
    {
        /// <summary>
        /// The using block disposes the session even when an assertion throws. The room gets a
        /// second after loading before the first move, and two more seconds after the last move
        /// before OpensAndLeadsTo is checked.
        /// </summary>
        static void PlayToNext(string[] moves, int room)
        {
            using (var s = Session.ReachedRoom(room))
            {
                s.Run("load Level" + room, "wait 1");
                s.Run(moves);
                s.Run("wait 2");
                s.OpensAndLeadsTo(room);
            }
        }

        [Fact]
        public void Room2DropTheCannonballOnTheButtonFromHigh() { PlayToNext(new[] { "drag Cannon 1.5 1", "wait 2" }, 2); }

        [Fact]
        public void Room3PressShortLongLongShort() { PlayToNext(new[] { "tap Button", "hold Button 1.5", "hold Button 1.5", "tap Button" }, 3); }

        [Fact]
        public void Room4PressFromSmallestToLargest() { PlayToNext(new[] { "tap Small", "wait 1", "tap Big", "wait 1", "tap Large", "wait 1", "tap Largest" }, 4); }

        [Fact]
        public void Room5ShakeTheDishesDownAndUseTheirKeyOnTheLock()
        {
            PlayToNext(new[] { "shake", "wait 2", "shake", "wait 2", "shake", "wait 2", "shake", "wait 2", "tap Key", "drag Slot1 0.5 1.5" }, 5);
        }

        [Fact]
        public void Room10HoldTheHandleUntilTheBallsFallOut() { PlayToNext(new[] { "hold Handle 6" }, 10); }

        [Fact]
        public void Room2CannonballDroppedFromTooLowOnlyBouncesTheButton()
        {
            using (var s = new Session())
            {
                s.Run("load Level2", "wait 1", "drag Cannon 1.5 -1.8", "wait 3");
                Assert.False(s.DoorOpen);
                Assert.Equal(0.7f, s.Find("FloorButton").transform.localPosition.y, 3);
            }
        }

        [Fact]
        public void Room2LightBallOnlyBouncesTheButtonAndTheGlassBallBreaks()
        {
            using (var s = new Session())
            {
                s.Run("load Level2", "wait 1", "drag Ball 1.5 1", "drag GlassBall 2.4 0", "wait 3");
                Assert.False(s.DoorOpen);
                Assert.Equal(0.7f, s.Find("FloorButton").transform.localPosition.y, 3);
                Assert.Equal("GlassBroken", s.Find("GlassBall").GetComponent<SpriteRenderer>().sprite.name);
            }
        }

        [Fact]
        public void Room3AWrongPressPutsAllLampsOut()
        {
            using (var s = new Session())
            {
                // Short, short is already wrong at the second press, since the right order is
                // short, long, long, short, so the presses after it cannot light any lamp again.
                s.Run("load Level3", "wait 1", "tap Button", "tap Button", "hold Button 1.5", "tap Button", "wait 2");
                Assert.False(s.DoorOpen);
                Assert.True(s.Get<LevelController3>().lampList.TrueForAll(l => !l.isActive));
            }
        }

        [Fact]
        public void Room4AWrongButtonStartsTheOrderAgain()
        {
            using (var s = new Session())
            {
                // Large after Small breaks the order, so count drops to 0. Big, Large and Largest
                // then each come out of order as well, which is why count is still 0 at the end.
                s.Run("load Level4", "wait 1", "tap Small", "wait 1", "tap Large", "wait 1", "tap Big", "wait 1", "tap Large", "wait 1", "tap Largest", "wait 2");
                Assert.False(s.DoorOpen);
                Assert.Equal(0, s.Get<LevelController4>().count);
            }
        }

        [Fact]
        public void Room10LettingGoOfTheHandleTooSoonKeepsTheBallsIn()
        {
            using (var s = new Session())
            {
                // A 2-second hold, against the 6 seconds held in the passing play.
                s.Run("load Level10", "wait 3", "hold Handle 2", "wait 4");
                Assert.Equal(0, s.Get<LevelController>().currentNumOfBalls);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
