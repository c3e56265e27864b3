/*
 * Plays whole game flows as Session scripts: the menu into room 1, the reload, menu, shop and exit
 * buttons, the inventory slots, a timed room's countdown and the door hint's timer. Several tests
 * also check state that outlives a scene or a run, such as SavePrefs values, DataController's gold
 * and purchases, and LevelManager's list. They read it again after s.Restart(), a trip to the
 * menu, or s.Start(). Host supplies what a script cannot: AddScene, Pause and the logged Errors.
 */
using System.Linq;
using DraleRa;
using Play;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class FrameTests
    {
        /// <summary>A timed room of 12 seconds whose controller has ended its count before the start.</summary>
        static string TimedRoom()
        {
            // TimedRoom is called inside a test, just before its load command, so the scene is
            // added while that test's session is open. The name it returns is the one the load
            // command takes.
            Host.AddScene(200, "TimedRoom", () => Frame.Build<LevelController4>(4, timed: true, levelTime: 12f).game.endCountBeforeStart = true);
            return "TimedRoom";
        }

        [Fact]
        public void Room1TurnTheWheelAndHoldThenTheOpenDoorLeadsOnAndTheListShowsItDone()
        {
            using (var s = new Session())
            {
                // The drag's third number is how long the wheel is held: 8 here, against 1 in the
                // test where letting go too soon resets the wheel.
                s.Run("click PlayButton", "click LevelButton1", "wait 1", "drag Wheel -1.5 -1.5 8", "wait 3");
                Assert.True(s.DoorOpen);
                s.Run("tap Door", "wait 2");
                Assert.True(s.WentTo("Level2"));
                // The room must still show as complete in LevelManager's list after s.Restart(),
                // so the completion is kept beyond the running game.
                Assert.Contains(1, s.DoneRooms());
                s.Restart();
                Assert.True(LevelManager.Instance.levelsList[0].isComplete);
            }
        }

        [Fact]
        public void Room1AtThirtyFramesASecondTheHeldWheelStillOpensTheDoor()
        {
            using (var s = new Session())
            {
                Time.timeScale = 2f; // each frame passes 1/30 s, as on a phone that runs the game at 30 frames a second
                s.Run("load Level1", "wait 1", "drag Wheel -1.5 -1.5 8", "wait 3");
                Assert.True(s.DoorOpen);
            }
        }

        [Fact]
        public void Room1TutorialSwingsItsWheelThereAndBack()
        {
            using (var s = new Session())
            {
                // The hand shows 2 s after the start, then the wheel turns half round in 3.5 s and back in 3.5 s.
                s.Run("load Level1", "wait 8.8");
                float z = s.Find("TutorialWheel").transform.localEulerAngles.z;
                // Euler angles read from 0 to 360, so a wheel back at its start may show just
                // under 360. The check allows 5 degrees either side of 0.
                Assert.True(z < 5f || z > 355f, "the wheel stands at " + z);
            }
        }

        [Fact]
        public void Room1LettingGoTooSoonResetsTheWheel()
        {
            using (var s = new Session())
            {
                s.Run("load Level1", "wait 1", "drag Wheel -1.5 -1.5 1", "wait 8");
                Assert.False(s.DoorOpen);
                Assert.Equal(0f, s.Find("Wheel").transform.eulerAngles.z);
            }
        }

        [Fact]
        public void ReloadButtonStartsTheRoomAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level4", "wait 1", "tap Small", "wait 1");
                Assert.Equal(1, s.Get<LevelController4>().count);
                s.Run("click ReloadButton", "wait 2");
                // The explicit load and the reload make 2 loads of Level4. s.Get is called again
                // after the reload, and count must read 0 there.
                Assert.Equal(2, s.Loads("Level4"));
                Assert.Equal(0, s.Get<LevelController4>().count);
            }
        }

        [Fact]
        public void MenuButtonGoesBackToTheMenuKeepingThePlayTime()
        {
            using (var s = new Session())
            {
                s.Run("load Level3", "wait 6", "click MenuButton", "wait 2");
                Assert.Equal(2, s.Loads("Menu"));
                // The bound of 5 leaves a margin below the 6 seconds waited. After one more second
                // in the next room, its timer must read at least 6, so the saved time was picked
                // up again.
                Assert.True(SavePrefs.AchieveTimerCount >= 5f);
                s.Run("load Level3", "wait 1");
                Assert.True(s.Get<GameController>().timerForAchievements >= 6f);
            }
        }

        [Fact]
        public void InventoryTakesTheKeySendsItBackFromElsewhereAndUsesItOnTheLock()
        {
            using (var s = new Session())
            {
                s.Run("load Level5", "wait 1", "shake", "wait 2", "shake", "wait 2", "shake", "wait 2", "shake", "wait 2", "tap Key");
                var slot = s.Find("Slot1").GetComponent<SlotController>();
                Assert.True(slot.slotInfo.isActive);
                // A drop at (-1, -1) misses the lock. The slot springs back to local zero, still
                // holds the key, and the door stays shut.
                s.Run("drag Slot1 -1 -1", "wait 1");
                Assert.Equal(Vector3.zero, slot.transform.localPosition);
                Assert.True(slot.slotInfo.isActive);
                Assert.False(s.DoorOpen);
                s.Run("drag Slot1 0.5 1.5", "wait 1");
                Assert.False(slot.slotInfo.isActive);
                Assert.True(s.DoorOpen);
            }
        }

        [Fact]
        public void InventorySlotsResetToDefaultAreFreeAgain()
        {
            using (var s = new Session())
            {
                s.Run("load Level81", "wait 1", "dragshake Net 0 0", "wait 1", "tap Mask");
                // The mask was just taken into Slot1, and SetDefaultSlots must mark that slot free
                // again.
                s.Get<InventoryController>().SetDefaultSlots();
                Assert.False(s.Find("Slot1").GetComponent<SlotController>().slotInfo.isActive);
            }
        }

        [Fact]
        public void InventoryItemWithoutAUseOfItsOwnCallsNoOtherItemsUse()
        {
            using (var s = new Session())
            {
                s.Run("load Level7", "wait 1", "swipe Closet left", "wait 1", "tap Crowbar");
                var key = s.Get<LevelController7>().keyLeftCollider; // the key within reach while the crowbar is still in hand
                // The test enables the key's collider and places the key itself. This lets 'tap
                // Key' take the key while the crowbar is still held, so the key goes into Slot2.
                key.enabled = true;
                key.transform.position = new Vector3(1.8f, -2.5f, 0f);
                s.Run("tap Key", "drag Slot2 0.9 1.5", "wait 1");
                Assert.True(s.DoorOpen);
                Assert.Equal(0.4f, s.Find("LittleDoor").transform.localPosition.y, 3);
            }
        }

        [Fact]
        public void ShopSellsForGoldPerRoomMasterOpensTheDoorAndTooLittleGoldBuysNothing()
        {
            using (var s = new Session())
            {
                s.Run("load Level4", "wait 1");
                var data = s.Get<DataController>();
                data.GoldCount = 130;
                s.Run("click ShopButton", "click BuyHint", "click OpenDoorButton", "wait 1");
                // 130 gold minus the hint and the door opening leaves 10, so those two cost 120
                // together. With only 10 left, the guide buys nothing and RealShopPanel shows
                // instead.
                Assert.Equal(10, data.GoldCount);
                Assert.True(s.Find("Hint").activeSelf);
                Assert.True(s.DoorOpen);
                s.Run("click ShopButton", "click BuyGuide");
                Assert.Equal(10, data.GoldCount);
                Assert.True(s.Find("RealShopPanel").activeSelf);
                // After a trip to the menu and a fresh load of Level4, the hint still shows. The
                // saved record for room 4 lists the hint and the door as bought, and the guide as
                // not bought.
                s.Run("click CloseShopButton", "click MenuButton", "wait 2", "load Level4", "wait 1");
                Assert.True(s.Find("Hint").activeSelf);
                var bought = s.Get<DataController>().gameInfoData.Single(d => d.levelNum == 4);
                Assert.True(bought.isboughtAdvise && bought.isboughtMaster && !bought.isboughtGuide);
            }
        }

        [Fact]
        public void RoomsExitPopUpQuitsTheGameKeepingWhatTheShopSold()
        {
            using (var s = new Session())
            {
                s.Run("load Level3", "wait 1", "click ShopButton", "click BuyHint", "click CloseShopButton", "back", "click ExitNo");
                // After 'ExitNo' no ExitPopUp is left to find. A second 'back' is followed by
                // 'ExitYes', and s.Start() then begins the game anew, where the hint bought before
                // quitting must still show.
                Assert.Null(s.Find("ExitPopUp"));
                s.Run("back");
                Assert.False(Game.Command("click ExitYes"));
                s.Start();
                s.Run("load Level3", "wait 1");
                Assert.True(s.Find("Hint").activeSelf);
            }
        }

        [Fact]
        public void TimedRoomCountsDownChangesColourAtHalfAndQuarterAndEndsInGameOver()
        {
            using (var s = new Session())
            {
                s.Run("load " + TimedRoom(), "wait 1");
                var windows = s.Get<WindowController>();
                Assert.True(windows.timeMiniGamesPanel.activeSelf);
                // With 12 seconds, the display reads 11 after 1 s. At 8 s, 4 are left, below half
                // of 12, so the bar turns yellow. At 11 s, 1 is left, below a quarter (3), so it
                // turns red. The loss comes only after 12 s, here at 12.5 s, with the display at
                // 0.
                Assert.Equal("11", windows.textTimeMiniGames.text);
                s.Run("wait 7");
                Assert.Equal(Color.yellow, windows.moveTimeIamge.color);
                s.Run("wait 3");
                Assert.Equal(Color.red, windows.moveTimeIamge.color);
                Assert.False(s.Printed("Lose"));
                s.Run("wait 1.5");
                Assert.True(s.Printed("Lose"));
                Assert.Equal("0", windows.textTimeMiniGames.text);
            }
        }

        [Fact]
        public void ShopTimeExtrasLengthenATimedRoomAndEndlessStopsItsCount()
        {
            using (var s = new Session())
            {
                s.Run("load " + TimedRoom(), "wait 1", "click ShopButton");
                var game = s.Get<GameController>();
                var data = s.Get<DataController>();
                int gold = data.GoldCount;
                float left = game.levelTimerCount;
                s.Run("click BuyTime30");
                // Buying 30 s adds 30 to both the room's length (12 to 42) and the time left.
                // Doubling then doubles both (42 to 84).
                Assert.Equal(42f, game.levelTime);
                Assert.Equal(left + 30f, game.levelTimerCount);
                s.Run("click CloseShopButton", "click ShopButton");
                left = game.levelTimerCount;
                s.Run("click BuyTimeX2");
                Assert.Equal(84f, game.levelTime);
                Assert.Equal(left * 2f, game.levelTimerCount);
                s.Run("click CloseShopButton", "wait 2");
                // Two seconds after the shop closes, the time left must have fallen by 2, within
                // 0.1, and the display shows its whole seconds.
                Assert.InRange(game.levelTimerCount, left * 2f - 2.1f, left * 2f - 1.9f);
                var windows = s.Get<WindowController>();
                Assert.Equal(((int)game.levelTimerCount).ToString(), windows.textTimeMiniGames.text);
                Assert.False(windows.infiniteImageObj.activeSelf);
                s.Run("click ShopButton", "click BuyEndless", "click CloseShopButton");
                left = game.levelTimerCount;
                s.Run("wait 3");
                Assert.Equal(left, game.levelTimerCount);
                Assert.True(windows.infiniteImageObj.activeSelf);
                Assert.False(windows.textTimeMiniGames.gameObject.activeSelf);
                // The three purchases, in the order made, cost 20, 40 and 100 gold. No error may
                // be logged along the way.
                Assert.Equal(gold - 20 - 40 - 100, data.GoldCount);
                Assert.Empty(Host.Errors);
            }
        }

        [Fact]
        public void DoorHintTimerIsKeptAcrossAPauseAndARestart()
        {
            using (var s = new Session())
            {
                s.Run("load Level2", "wait 1");
                s.Get<GameController>().SetTime = 10f; // nothing in the game's code starts the hint with a time: a scene event would
                var windows = s.Get<WindowController>();
                // With 10 seconds set, the hint's timer panel shows and the open-door button stays
                // locked.
                Assert.True(windows.timePanel.activeSelf && !windows.openDoorButton.interactable);
                s.Run("wait 3");
                Host.Pause(true);
                // After 3 more seconds about 7 are left. Pausing stores that figure, within half a
                // second, along with a non-empty exit time. One second after resuming, the clock
                // reads under 10 s.
                Assert.InRange(SavePrefs.CurrentTimeBeforeUse, 6.5f, 7.5f);
                Assert.NotEqual("", SavePrefs.ExitTime);
                Host.Pause(false);
                s.Run("wait 1");
                Assert.StartsWith("00:00:0", windows.timeText.text);
                s.Restart();
                s.Run("load Level2", "wait 1");
                windows = s.Get<WindowController>();
                Assert.True(windows.timePanel.activeSelf && !windows.openDoorButton.interactable);
                // The timer survives the restart with about 6 seconds left, so 6 more seconds
                // after the 1 s wait let it run out. The panel then hides and the button unlocks.
                s.Run("wait 6");
                Assert.False(windows.timePanel.activeSelf);
                Assert.True(windows.openDoorButton.interactable);
            }
        }
    }
}
