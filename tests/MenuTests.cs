using System.Linq;
using DraleRa;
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
                s.Run("wait 0.5");
                Assert.True(s.Find("MainWindow").activeSelf);
                Assert.False(s.Find("LevelsWindow") != null);
                Assert.Equal(100000, s.Get<DataController>().GoldCount);
                s.Restart();
                Assert.Equal(100000, s.Get<DataController>().GoldCount);
            }
        }

        [Fact]
        public void LevelListShowsDoneOpenAndLockedRoomsAndOpenCloseAll()
        {
            using (var s = new Session())
            {
                var progress = DataSerialiser.Load("LevelProgress");
                progress.recipeData.Add(new DataHolder { levelIndex = 1, isComplete = true });
                progress.recipeData.Add(new DataHolder { levelIndex = 2, isComplete = true });
                progress.Save();
                s.Restart();
                s.Run("click PlayButton");
                var levels = LevelManager.Instance.levelsList;
                Assert.True(levels[0].isComplete && levels[1].isComplete);
                Assert.False(levels[0].zamokImage.activeSelf);
                Assert.True(levels[2].levelNumberObj.activeSelf && levels[2].GetComponent<UnityEngine.UI.Button>().enabled);
                Assert.True(levels[3].zamokImage.activeSelf && !levels[3].GetComponent<UnityEngine.UI.Button>().enabled);

                s.Run("click OpenAllLevels");
                Assert.All(levels, l => Assert.False(l.zamokImage.activeSelf));
                Assert.True(levels[103].GetComponent<UnityEngine.UI.Button>().enabled);
                s.Run("click CloseAllLevels");
                Assert.All(levels, l => Assert.True(l.zamokImage.activeSelf));
                Assert.True(LevelManager.Instance.b_closedLevels);
            }
        }

        [Fact]
        public void MusicAndSoundButtonsSwapAndAreKeptForTheNextStart()
        {
            using (var s = new Session())
            {
                s.Run("click SettingsButton", "click MusicOnButton", "click SoundOnButton");
                Assert.True(s.Find("MusicOffButton").activeSelf);
                Assert.False(SoundController.Instance.isSoundsOn);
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
                Assert.Null(s.Find("ExitPopUp"));
                s.Run("back");
                Assert.True(s.Find("ExitPopUp").activeSelf);
                s.Run("click ExitNo");
                Assert.Null(s.Find("ExitPopUp"));
            }
        }
    }
}
