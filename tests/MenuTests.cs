/*
 * Drives the menu scene through Session, which runs command strings such as clicks, waits, back
 * presses and restarts. Results are checked through scene objects, manager singletons, SavePrefs
 * and the lines Host records. MenuTests covers start-up, the level list, playing a room from it,
 * the audio toggles and the exit pop-up. MenuJobTests covers language, rate and invite, sharing,
 * the shop, the daily bonus, the tap achievement and ads. Many tests restart inside one session to
 * prove a choice lasts to the next start, so what is written before the restart is what the later
 * asserts read.
 */
using System.Linq;
using DraleRa;
using Play;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class MenuTests
    {
        [Fact]
        public void StartOpensTheMainWindowAndGrantsTheStartingGoldOnce()
        {
            using (var s = new Session())
            {
                Assert.True(s.Printed("scene Menu loaded"));
                Assert.True(s.Find("DailyBonusWindow").activeSelf);
                // A fresh start gives 100000 gold plus the first day's bonus of 5; the daily bonus
                // test shows that the next day adds 10 and a missed day goes back to 5.
                Assert.Equal(100000 + 5, s.Get<DataController>().GoldCount);
                // A restart on the same day must show MainWindow instead of the bonus window,
                // leave LevelsWindow unbuilt and add no gold, so the starting grant is paid only
                // once.
                s.Restart();
                Assert.True(s.Find("MainWindow").activeSelf);
                Assert.Null(s.Find("LevelsWindow"));
                Assert.Equal(100000 + 5, s.Get<DataController>().GoldCount);
            }
        }

        [Fact]
        public void LevelListShowsDoneOpenAndLockedRoomsAndOpenCloseAll()
        {
            // ReachedRoom(3) starts with rooms 1 and 2 done, so in this 0-based list index 2 is
            // the open room and index 3 is the first locked one.
            using (var s = Session.ReachedRoom(3))
            {
                s.Run("click PlayButton");
                var levels = LevelManager.Instance.levelsList;
                Assert.True(levels[0].isComplete && levels[1].isComplete);
                Assert.False(levels[0].zamokImage.activeSelf);
                Assert.True(levels[2].levelNumberObj.activeSelf && levels[2].GetComponent<UnityEngine.UI.Button>().enabled);
                Assert.True(levels[3].zamokImage.activeSelf && !levels[3].GetComponent<UnityEngine.UI.Button>().enabled);

                // OpenAllLevels removes every lock and enables the buttons, including index 103;
                // CloseAllLevels locks them all again and sets b_closedLevels.
                s.Run("click OpenAllLevels");
                Assert.All(levels, l => Assert.False(l.zamokImage.activeSelf));
                Assert.True(levels[103].GetComponent<UnityEngine.UI.Button>().enabled);
                s.Run("click CloseAllLevels");
                Assert.All(levels, l => Assert.True(l.zamokImage.activeSelf));
                Assert.True(LevelManager.Instance.b_closedLevels);
            }
        }

        [Fact]
        public void RoomPlayedFromTheOpenedListIsTheOneSavedAsDone()
        {
            using (var s = new Session())
            {
                // Opens every room, plays room 4 by tapping Small, Big, Large and Largest in that
                // order and then the Door, with a wait after each tap.
                s.Run("click BackButton", "click PlayButton", "click OpenAllLevels", "click LevelButton4", "wait 1",
                    "tap Small", "wait 1", "tap Big", "wait 1", "tap Large", "wait 1", "tap Largest", "wait 2", "tap Door", "wait 2");
                // Only room 4 may be saved as done, even though OpenAllLevels unlocked the whole
                // list, and the selection moves on to room 5.
                Assert.Equal(new[] { 4 }, s.DoneRooms());
                Assert.Equal(5, LevelManager.Instance.selectedLevel);
            }
        }

        [Fact]
        public void MusicAndSoundButtonsSwapAndAreKeptForTheNextStart()
        {
            using (var s = new Session())
            {
                // Pressing the On buttons turns music and sound off, and each is replaced by its
                // Off button.
                s.Run("click BackButton", "click SettingsButton", "click MusicOnButton", "click SoundOnButton");
                Assert.True(s.Find("MusicOffButton").activeSelf);
                Assert.False(SoundController.Instance.isSoundsOn);
                // After the restart the Off buttons must come back from the saved settings,
                // MusicOnButton must not exist and the music source must start muted; clicking
                // MusicOffButton turns music on again.
                s.Restart();
                s.Run("click SettingsButton");
                Assert.True(s.Find("MusicOffButton").activeSelf && s.Find("SoundOffButton").activeSelf);
                Assert.Null(s.Find("MusicOnButton"));
                Assert.True(SoundController.Instance.m_musicAudioSource.mute);
                s.Run("click MusicOffButton");
                Assert.True(SoundController.Instance.isMusicOn);
            }
        }

        [Fact]
        public void BackKeyShowsTheExitPopUp()
        {
            using (var s = new Session())
            {
                // ExitPopUp does not exist until the back key is pressed, and ExitNo removes it
                // again.
                Assert.Null(s.Find("ExitPopUp"));
                s.Run("back");
                Assert.True(s.Find("ExitPopUp").activeSelf);
                s.Run("click ExitNo");
                Assert.Null(s.Find("ExitPopUp"));
                s.Run("back");
                // After the second back press, ExitYes makes Game.Command return false, and
                // Host.HasQuit must then be true.
                Assert.False(Game.Command("click ExitYes"));
                Assert.True(Host.HasQuit);
            }
        }
    }
}

namespace Tests
{
    public class MenuJobTests
    {
        /// <summary>
        /// Looks up DataController in the scene on every call, so after a restart it reads whatever
        /// instance the current scene holds.
        /// </summary>
        static int Gold() { return UnityEngine.Object.FindObjectOfType<DataController>().GoldCount; }

        static void Restart(Session s)
        {
            // Each restart is followed by a 0.2 wait before the caller checks any state.
            s.Restart();
            s.Run("wait 0.2");
        }

        [Fact]
        public void ChosenLanguageLeadsTheAchievementsAndIsKept()
        {
            using (var s = new Session())
            {
                // Choosing Russian stores language 1 in SavePrefs and switches the achievement
                // titles at once.
                s.Run("click BackButton", "click SettingsButton", "click LanguageButton", "click Russian");
                Assert.Equal(1, SavePrefs.GetLanguage);
                Assert.Contains(AchievementManager.Instance.achievements, a => a.title == "Ценитель");
                // A file name that is not one of the languages leaves the saved choice at 1. A
                // restart keeps it, with achievements[1] carrying the same title.
                MenuController.Instance.ChangeLang("Klingon.txt");
                Assert.Equal(1, SavePrefs.GetLanguage);
                Restart(s);
                Assert.Equal(1, SavePrefs.GetLanguage);
                Assert.Equal("Ценитель", AchievementManager.Instance.achievements[1].title);
            }
        }

        [Fact]
        public void RateAndInviteGiveGoldAndAchievementOnce()
        {
            using (var s = new Session())
            {
                int gold = Gold();
                s.Run("click BackButton", "click RateButton", "click InviteButton");
                // Both clicks together must add 80, written as four payments of 20. They must also
                // hide both gold images and earn the Connoisseur achievement.
                Assert.Equal(gold + 20 + 20 + 20 + 20, Gold());
                Assert.False(MenuController.Instance.goldImageRate.activeSelf);
                Assert.False(MenuController.Instance.goldImageInvite.activeSelf);
                // The rate click must print a url line for the store page.
                Assert.True(s.Printed("[url] http://play.google.com/store/apps/details?id="));
                Assert.True(AchievementManager.Instance.achievements.Find(a => a.title == "Connoisseur").earned);
                // Clicking again pays nothing, and after a restart the rate gold image stays
                // hidden, so the reward is saved.
                s.Run("click RateButton", "click InviteButton");
                Assert.Equal(gold + 80, Gold());
                Restart(s);
                Assert.False(MenuController.Instance.goldImageRate.activeSelf);
            }
        }

        [Fact]
        public void ShareGivesGoldOnlineOnceAndSaysNoInternetOffline()
        {
            using (var s = new Session())
            {
                int gold = Gold();
                // GAME_ONLINE is not yet set, so sharing shows NoInternetText and pays nothing.
                s.Run("click BackButton", "click ShareButton", "click ShareUsButton");
                Assert.True(s.Find("NoInternetText").GetComponent<UnityEngine.UI.Text>().enabled);
                Assert.Equal(gold, Gold());
                // Setting GAME_ONLINE to 1 makes the rest of the test run online. Sharing then
                // pays 50 after the 1.2 wait, prints a share line and removes ShareWindow, and
                // ShareButton no longer brings it back.
                System.Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
                s.Run("click ShareUsButton", "wait 1.2");
                Assert.Equal(gold + 50, Gold());
                Assert.True(s.Printed("[share] "));
                Assert.Null(s.Find("ShareWindow"));
                s.Run("click ShareButton");
                Assert.Null(s.Find("ShareWindow"));
            }
        }

        [Fact]
        public void MenuShopBuysForGoldAndShowsItAtTheNextStart()
        {
            using (var s = new Session())
            {
                int gold = Gold();
                // The hint costs 200; after buying it, its button is no longer interactable and
                // AdvicesBuyBool is set.
                s.Run("click BackButton", "click ShopButton", "click BuyHint");
                Assert.Equal(gold - 200, Gold());
                Assert.False(s.Find("BuyHint").GetComponent<UnityEngine.UI.Button>().interactable);
                Assert.True(s.Get<DataController>().AdvicesBuyBool);
                Restart(s);
                // After a restart the shop shows HintBought and keeps the button disabled.
                // Buy_coins100 prints a toast and adds 1000.
                s.Run("click ShopButton");
                Assert.True(s.Find("HintBought").activeSelf);
                Assert.False(s.Find("BuyHint").GetComponent<UnityEngine.UI.Button>().interactable);
                s.Run("click Buy_coins100");
                Assert.True(s.Printed("[toast] "));
                Assert.Equal(gold - 200 + 1000, Gold());
            }
        }

        [Fact]
        public void MenuShopWithTooLittleGoldBuysNothing()
        {
            using (var s = new Session())
            {
                // With only 100 gold the guide cannot be bought: gold and GuidesBuyBool stay
                // unchanged, and other21 is the clip loaded in the other-sounds source.
                s.Get<DataController>().GoldCount = 100;
                s.Run("click BackButton", "click ShopButton", "click BuyGuide");
                Assert.Equal(100, Gold());
                Assert.False(s.Get<DataController>().GuidesBuyBool);
                Assert.Equal("other21", SoundController.Instance.m_otherMainAudioSource.clip.name);
            }
        }

        [Fact]
        public void DailyBonusGivesOncePerDayGoesOnNextDayAndStartsAgainAfterAMissedDay()
        {
            using (var s = new Session())
            {
                // Worked trace: day 1 pays 5 (100005) and a same-day restart pays nothing. A start
                // dated one day after the last bonus pays 10 (100015) and sets DateCount to 2. A
                // gap of three days pays 5 again (100020) and sets DateCount back to 1.
                Assert.True(s.Find("DailyBonusWindow").activeSelf);
                Assert.Equal(100005, Gold());
                Restart(s);
                Assert.Equal(100005, Gold());
                Assert.Null(s.Find("DailyBonusWindow"));
                // The bonus date is stored as a long date string, so writing an earlier date makes
                // the next restart count as a later day.
                SavePrefs.LastBonusGetTime = System.DateTime.Now.AddDays(-1).ToLongDateString();
                Restart(s);
                Assert.Equal(100015, Gold());
                Assert.Equal(2, SavePrefs.DateCount);
                SavePrefs.LastBonusGetTime = System.DateTime.Now.AddDays(-3).ToLongDateString();
                Restart(s);
                Assert.Equal(100020, Gold());
                Assert.Equal(1, SavePrefs.DateCount);
            }
        }

        [Fact]
        public void SeventhDayOfBonusGivesHints()
        {
            using (var s = new Session())
            {
                // With DateCount at 6 and the last bonus yesterday, the restart counts as the
                // seventh day. It grants the hint (AdvicesBuyBool, and HintBought in the shop) and
                // leaves DateCount at 0, and a further restart that day shows no bonus window.
                SavePrefs.DateCount = 6;
                SavePrefs.LastBonusGetTime = System.DateTime.Now.AddDays(-1).ToLongDateString();
                Restart(s);
                Assert.True(s.Get<DataController>().AdvicesBuyBool);
                s.Run("click BackButton", "click ShopButton");
                Assert.True(s.Find("HintBought").activeSelf);
                Restart(s);
                Assert.Null(s.Find("DailyBonusWindow"));
                Assert.Equal(0, SavePrefs.DateCount);
            }
        }

        [Fact]
        public void ScreenTapsEarnKnockKnockAtTheThousandthAndPayOnce()
        {
            using (var s = new Session())
            {
                int gold = Gold();
                var texts = AchievementManager.Instance.m_achievementsTexts;
                // Calls the tap counter directly: 999 calls do not earn Knock-Knock and the 1000th
                // does. The 1001st call checks that the 30 gold is paid only once.
                for (int i = 0; i < 999; i++) texts.f_AchieveKnock_Knock();
                Assert.False(AchievementManager.Instance.achievements.Find(a => a.title == "Knock-Knock").earned);
                texts.f_AchieveKnock_Knock();
                texts.f_AchieveKnock_Knock();
                Assert.True(AchievementManager.Instance.achievements.Find(a => a.title == "Knock-Knock").earned);
                Assert.Equal(gold + 30, Gold());
            }
        }

        [Fact]
        public void AdsTheMenuCallsReachTheStandInOfflineAndTheRoomsAskTheNetFirst()
        {
            using (var s = new Session())
            {
                // Offline, the video button and loading Level3 give one banner line and an
                // interstitial line. Once GAME_ONLINE is 1, loading Level3 again adds a second
                // banner line.
                s.Run("click BackButton", "click VideoButton", "load Level3", "wait 1");
                Assert.Equal(1, Host.Lines.Count(l => l == "[ads] banner"));
                Assert.True(s.Printed("[ads] interstitial"));
                System.Environment.SetEnvironmentVariable("GAME_ONLINE", "1");
                s.Run("load Level3", "wait 1");
                Assert.Equal(2, Host.Lines.Count(l => l == "[ads] banner"));
            }
        }
    }
}
