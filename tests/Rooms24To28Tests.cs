/*
 * Plays rooms 24 to 28: the card board, the ball press, the stones, the two picture windows and
 * the two piles. Solving tests start from ReachedRoom and end with OpensAndLeadsTo. Failure tests
 * start a new session and check that the door stays shut; for room 24 they also check that the
 * room is lost and loaded a second time.
 */
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms24To28Tests
    {
        [Fact]
        public void Room24GatheringAllCardsOnTheFinishCellOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(24))
            {
                // After the 7 s start, four cell taps one second apart gather the cards on the
                // finish cell.
                s.Run("load Level24", "wait 7", "tap Cell20", "wait 1", "tap Cell10", "wait 1", "tap Cell11", "wait 1", "tap Cell12", "wait 5");
                s.OpensAndLeadsTo(24);
            }
        }

        [Fact]
        public void Room24CardsStuckOffTheFinishCellLoseAndReload()
        {
            using (var s = new Session())
            {
                // Two taps that strand the cards print Lose2 and reload the room within 5 s.
                s.Run("load Level24", "wait 7", "tap Cell11", "wait 1", "tap Cell01", "wait 5");
                Assert.True(s.Printed("Lose2"));
                Assert.Equal(2, s.Loads("Level24"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room24TimeRunningOutEndsTheGameAndReloads()
        {
            using (var s = new Session())
            {
                // After 40 s a Lose line appears and the room is loaded again.
                s.Run("load Level24", "wait 40");
                Assert.Contains("Lose", Host.Lines);
                Assert.Equal(2, s.Loads("Level24"));
            }
        }

        [Fact]
        public void Room25ThreePressesWithAllBallsOnTheirMarksOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(25))
            {
                // Three presses 2 s apart catch all the balls on their marks.
                s.Run("load Level25", "wait 1", "tap Button", "wait 2", "tap Button", "wait 2", "tap Button", "wait 3");
                s.OpensAndLeadsTo(25);
            }
        }

        [Fact]
        public void Room25APressOffTheMarksPutsTheLampsOut()
        {
            using (var s = new Session())
            {
                // The first press after 1 s lights Lamp1. A second press only 1 s later is off the
                // marks and puts the lamps out.
                s.Run("load Level25", "wait 1", "tap Button");
                Assert.True(s.Find("Lamp1").GetComponent<SpriteRenderer>().enabled);
                s.Run("wait 1", "tap Button", "wait 3");
                Assert.False(s.Find("Lamp1").GetComponent<SpriteRenderer>().enabled);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room26PressingTheStonesFromOneToNineOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(26))
            {
                // A 0.5 s hold on Button comes first, then the stones are tapped in the order 4,
                // 9, 2, 7, 1, 5, 8, 3, 6 of their object names.
                s.Run("load Level26", "wait 1", "hold Button 0.5", "tap Stone4", "tap Stone9", "tap Stone2", "tap Stone7", "tap Stone1",
                    "tap Stone5", "tap Stone8", "tap Stone3", "tap Stone6", "wait 3");
                s.OpensAndLeadsTo(26);
            }
        }

        [Fact]
        public void Room26AWrongSequenceSendsTheStonesBack()
        {
            using (var s = new Session())
            {
                s.Run("load Level26", "wait 1");
                // Tapping the stones in name order is wrong, and 5 s later Stone1 is back at the
                // startPos stored on it.
                for (int i = 1; i <= 9; i++) s.Run("tap Stone" + i);
                s.Run("wait 5");
                var stone = s.Find("Stone1");
                Assert.Equal(stone.GetComponent<Level26ButtonInfo>().startPos, stone.transform.localPosition);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room27PressingWhileBothWindowsShowTheStarOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(27))
            {
                // At 15.5 s both windows show the star, so one press opens the door.
                s.Run("load Level27", "wait 15.5", "tap Button", "wait 3");
                s.OpensAndLeadsTo(27);
            }
        }

        [Fact]
        public void Room27PressingOnOtherPicturesKeepsTheDoorShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level27");
                // Seeding Unity's random generator with 1 after the load fixes which pictures
                // appear. The assert checks that the state at 5.5 s is not the spriteList[3] pair
                // before pressing.
                UnityEngine.Random.InitState(1);
                s.Run("wait 5.5");
                var level = s.Get<LevelController27>();
                Assert.False(level.leftSprite.sprite == level.spriteList[3] && level.rightSprite.sprite == level.spriteList[3]);
                s.Run("tap Button", "wait 3");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room28LayingBothPilesInOrderOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(28))
            {
                s.Run("load Level28", "wait 1");
                // Five taps on each side lay both piles in order. With only the left taps,
                // leftObjsList[0] is the Red object and the door stays shut.
                for (int i = 0; i < 5; i++) s.Run("tap ButtonLeft");
                for (int i = 0; i < 5; i++) s.Run("tap ButtonRight");
                s.Run("wait 3");
                s.OpensAndLeadsTo(28);
            }
        }

        [Fact]
        public void Room28OnlyTheLeftPileInOrderKeepsTheDoorShut()
        {
            using (var s = new Session())
            {
                s.Run("load Level28", "wait 1");
                for (int i = 0; i < 5; i++) s.Run("tap ButtonLeft");
                s.Run("wait 3");
                Assert.Equal("Red", s.Get<LevelController28>().leftObjsList[0].name);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
