/*
 * Play-throughs for rooms 61 to 70. Command runs used more than once are kept as
 * semicolon-separated constants, and a local Play splits them into single commands for
 * Session.Run. Winning runs start from Session.ReachedRoom, load the level explicitly and end with
 * OpensAndLeadsTo. The other tests use a fresh Session and check the door, the audio clip, reload
 * counts, transforms, tags and controller fields. Many rooms here depend on tilt and shake input
 * as well as taps and drags.
 */
using DraleRa;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class Rooms61To70Tests
    {
        /// <summary>
        /// Each constant holds a run of commands joined by ';'. Tests splice them into longer
        /// strings, so every join point needs its own ';'.
        /// </summary>
        const string Room61Taps = "tap Tile1;tap Tile1;tap Tile2;tap Arrow;tap Arrow;tap Arrow";
        const string Room62Order = "tap ButtonB;tap ButtonD;tap ButtonA;tap ButtonE;tap ButtonC";
        const string Room64Drops = "tap SafeButton;wait 0.9;tap SafeButton;wait 0.9;tap SafeButton;wait 0.9;tap SafeButton";
        const string Room65Rocks = "drag Rock3 0 -0.5;wait 0.6;drag Rock4 1.1 -0.5;wait 0.6;drag Rock5 2.2 -0.5;wait 2";
        const string Room67Lamps = "tap Lamp2;tap Lamp3;tap Lamp3;tap Lamp3;tap Lamp3;tap Lamp4;tap Lamp4;wait 1";

        /// <summary>
        /// String.Split on ';' turns "wait 1;tap Arrow" into two commands. Doubled or trailing
        /// separators would pass empty commands to Run.
        /// </summary>
        static void Play(Session s, string commands) { s.Run(commands.Split(';')); }

        [Fact]
        public void Room61EveryTileOnItsPictureAndTheArrowShakenRoundOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(61))
            {
                // The tilt comes after all the taps, including the three Arrow taps. The next test
                // does the same tilt before the taps.
                Play(s, "load Level61;wait 1;" + Room61Taps + ";tilt 2.5 2.5 0.5;wait 1.5");
                s.OpensAndLeadsTo(61);
            }
        }

        [Fact]
        public void Room61AShakeBeforeTheArrowIsOnItsThirdPictureDoesNotTurnIt()
        {
            using (var s = new Session())
            {
                Play(s, "load Level61;wait 1;tilt 2.5 2.5 0.5;" + Room61Taps + ";wait 1.5");
                // The Arrow's localScale.x stays 1, meaning it was not turned, because the tilt
                // came before it reached its third picture.
                Assert.Equal(1f, s.Find("Arrow").transform.localScale.x);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room61ATileTappedOnceTooOftenShowsTheWrongPicture()
        {
            using (var s = new Session())
            {
                // One extra leading "tap Tile1" gives Tile1 three taps in all instead of two.
                Play(s, "load Level61;wait 1;tap Tile1;" + Room61Taps + ";tilt 2.5 2.5 0.5;wait 1.5");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room62TheButtonsInTheirOrderOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(62))
            {
                Play(s, "load Level62;wait 1;" + Room62Order + ";wait 1");
                s.OpensAndLeadsTo(62);
            }
        }

        [Fact]
        public void Room62AWrongButtonStartsTheOrderAgain()
        {
            using (var s = new Session())
            {
                // ButtonC right after ButtonB breaks the B, D, A, E, C order.
                Play(s, "load Level62;wait 1;tap ButtonB;tap ButtonC");
                // Right after the wrong press, the main audio source is expected to be playing the
                // clip named "main9".
                Assert.Equal("main9", SoundController.Instance.m_mainAudioSource.clip.name);
                // The rest of the order without a fresh ButtonB no longer matches, because the
                // order started again, so the door stays shut.
                Play(s, "tap ButtonD;tap ButtonA;tap ButtonE;tap ButtonC;wait 1");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room63TheRockSwipedLeftLiftsTheGrateBeforeTheLever()
        {
            using (var s = Session.ReachedRoom(63))
            {
                s.Run("load Level63", "wait 1", "swipe Rock left", "wait 1", "tap Lever", "wait 1");
                s.OpensAndLeadsTo(63);
            }
        }

        [Fact]
        public void Room63TheRockSwipedBackRightLetsTheGrateDownAgain()
        {
            using (var s = new Session())
            {
                // Swiping the rock back right before tapping the Lever must leave the door shut.
                s.Run("load Level63", "wait 1", "swipe Rock left", "wait 1", "swipe Rock right", "wait 1", "tap Lever", "wait 1");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room64DroppingThePinOnTheBeatCracksTheSafe()
        {
            using (var s = Session.ReachedRoom(64))
            {
                // A 7 wait, then four SafeButton taps spaced 0.9 apart, then 5 more so the win can
                // finish.
                Play(s, "load Level64;wait 7;" + Room64Drops + ";wait 5");
                s.OpensAndLeadsTo(64);
            }
        }

        [Fact]
        public void Room64DroppingThePinIntoABarStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // Two taps only 0.2 apart are expected to lose and bring a second load of Level64.
                s.Run("load Level64", "wait 7", "tap SafeButton", "wait 0.2", "tap SafeButton", "wait 3");
                Assert.Equal(2, s.Loads("Level64"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room64TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // A 29 wait, much shorter than the time-out waits of the other rooms, already
                // gives the Lose print and the reload here.
                s.Run("load Level64", "wait 29");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, s.Loads("Level64"));
            }
        }

        [Fact]
        public void Room65EveryRockOnItsMarkOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(65))
            {
                // Rock1 and Rock2 go to x -2.2 and -1.1, and Room65Rocks places the other three.
                // The shut-door test swaps only the first two targets.
                Play(s, "load Level65;wait 1;drag Rock1 -2.2 -0.5;wait 0.6;drag Rock2 -1.1 -0.5;wait 0.6;" + Room65Rocks);
                s.OpensAndLeadsTo(65);
            }
        }

        [Fact]
        public void Room65TwoRocksOnEachOthersMarksKeepTheDoorShut()
        {
            using (var s = new Session())
            {
                Play(s, "load Level65;wait 1;drag Rock1 -1.1 -0.5;wait 0.6;drag Rock2 -2.2 -0.5;wait 0.6;" + Room65Rocks);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room66FourSecondsLyingStillOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(66))
            {
                // A 5 wait with no input is expected to open the door.
                s.Run("load Level66", "wait 5");
                s.OpensAndLeadsTo(66);
            }
        }

        [Fact]
        public void Room66AShakeStartsTheFourSecondsAgain()
        {
            using (var s = new Session())
            {
                // A shake after 3 restarts the count, so a further 3 wait, 6 in total, still
                // leaves the door shut.
                s.Run("load Level66", "wait 3", "shake", "wait 3");
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room67EachLampTappedItsNumberOfTimesOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(67))
            {
                // Lamp1 three taps, Lamp2 one, Lamp3 four and Lamp4 two; the last three counts
                // come from Room67Lamps.
                Play(s, "load Level67;wait 1;tap Lamp1;tap Lamp1;tap Lamp1;" + Room67Lamps);
                s.OpensAndLeadsTo(67);
            }
        }

        [Fact]
        public void Room67ALampTappedOnceTooOftenStartsItsCountAgain()
        {
            using (var s = new Session())
            {
                // A fourth Lamp1 tap goes past its count, and the door must stay shut even though
                // the other lamps are right.
                Play(s, "load Level67;wait 1;tap Lamp1;tap Lamp1;tap Lamp1;tap Lamp1;" + Room67Lamps);
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room68EachValveTurnedItsNumberOfTimesWithThePhoneTiltedToItOpensTheDoor()
        {
            using (var s = Session.ReachedRoom(68))
            {
                // CenterValve is turned three times with no tilt applied. LeftValve is turned
                // twice under "tilt -1 0" and RightValve four times under "tilt 1 0", and the
                // final "tilt 0 0" comes before the wait.
                s.Run("load Level68", "wait 1", "tap CenterValve", "tap CenterValve", "tap CenterValve", "tilt -1 0", "tap LeftValve",
                    "tap LeftValve", "tilt 1 0", "tap RightValve", "tap RightValve", "tap RightValve", "tap RightValve", "tilt 0 0", "wait 1");
                s.OpensAndLeadsTo(68);
            }
        }

        [Fact]
        public void Room68AValveTurnedOnceTooOftenGoesDarkUntilItsCountComesRoundAgain()
        {
            using (var s = new Session())
            {
                // RightValve gets five turns, one more than in the winning run. The other valves
                // get their winning counts.
                s.Run("load Level68", "wait 1", "tilt 1 0", "tap RightValve", "tap RightValve", "tap RightValve", "tap RightValve", "tap RightValve",
                    "tilt 0 0", "tap CenterValve", "tap CenterValve", "tap CenterValve", "tilt -1 0", "tap LeftValve", "tap LeftValve", "tilt 0 0", "wait 1");
                // The extra turn leaves RightLight's sprite disabled, and the door is shut.
                Assert.False(s.Find("RightLight").GetComponent<SpriteRenderer>().enabled);
                Assert.False(s.DoorOpen);
                // Three more right turns, eight in all, are expected to open the door within this
                // same session.
                s.Run("tilt 1 0", "tap RightValve", "tap RightValve", "tap RightValve", "tilt 0 0", "wait 1");
                Assert.True(s.DoorOpen);
            }
        }

        [Fact]
        public void Room69AllCardsGatheredOnTheFinishCellOpenTheDoor()
        {
            using (var s = Session.ReachedRoom(69))
            {
                // A 7 wait before the first tap, then four cell taps 1 apart, each moving play to
                // the next cell.
                s.Run("load Level69", "wait 7", "tap Cell10", "wait 1", "tap Cell12", "wait 1", "tap Cell11", "wait 1", "tap Cell21", "wait 5");
                s.OpensAndLeadsTo(69);
            }
        }

        [Fact]
        public void Room69TheLastStackOffTheFinishCellLosesAndStartsAgain()
        {
            using (var s = new Session())
            {
                // Three taps that leave the last stack off the finish cell, followed by the
                // "Lose2" print and a second load of Level69.
                s.Run("load Level69", "wait 7", "tap Cell01", "wait 1", "tap Cell21", "wait 1", "tap Cell11", "wait 5");
                Assert.True(s.Printed("Lose2"));
                Assert.Equal(2, s.Loads("Level69"));
                Assert.False(s.DoorOpen);
            }
        }

        [Fact]
        public void Room69TimeRunningOutStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                // A 40 wait with no taps.
                s.Run("load Level69", "wait 40");
                Assert.True(s.Printed("Lose"));
                Assert.Equal(2, s.Loads("Level69"));
            }
        }

        [Fact]
        public void Room70ThePlateCaughtOnTheLoweredHookTakesTheCode()
        {
            using (var s = Session.ReachedRoom(70))
            {
                // The hook is lowered first, then the plate is dragged down by 1. The Key2, Key1
                // code is entered afterwards.
                s.Run("load Level70", "wait 1", "swipe Hook down", "wait 1", "drag Plate 0 -1", "wait 1", "tap Key2", "tap Key1", "wait 2");
                s.OpensAndLeadsTo(70);
            }
        }

        [Fact]
        public void Room70ThePlatePushedUpUnderTheRaisedHookFallsBack()
        {
            using (var s = new Session())
            {
                // The plate is dragged up by 3 while the hook is still raised.
                s.Run("load Level70", "wait 1", "drag Plate 0 3", "wait 1");
                // The plate keeps the "MoveSwipedObject" tag, and no Level6ButtonInfo can be found
                // in the scene.
                Assert.Equal("MoveSwipedObject", s.Find("Plate").tag);
                Assert.Null(s.Get<Level6ButtonInfo>());
            }
        }

        [Fact]
        public void Room70AWrongCodeIsWipedOut()
        {
            using (var s = new Session())
            {
                s.Run("load Level70", "wait 1", "swipe Hook down", "wait 1", "drag Plate 0 -1", "wait 1", "tap Key1", "tap Key2", "wait 2");
                // The reversed code Key1, Key2 leaves currentCode at the empty string.
                Assert.Equal("", s.Get<LevelController70>().currentCode);
                Assert.False(s.DoorOpen);
            }
        }
    }
}
