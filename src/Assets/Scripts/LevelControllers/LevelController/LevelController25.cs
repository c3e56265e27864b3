/*
 * Runs a timing puzzle on a pressable button. Each tap on the object named Button tweens the
 * button down and checks whether every Level25CheckCenter zone is occupied at that moment. Each
 * successful press lights the next lamp. A press while any zone is empty clears all lamps. The
 * third consecutive success opens the door, and the door later drives the one-shot scene loading.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController25 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public Transform button;
        /// <summary>
        /// Each zone's flag is read at the instant of a tap, so the zones must all be occupied
        /// together when the button goes down.
        /// </summary>
        public List<Level25CheckCenter> checkCenterList = new List<Level25CheckCenter>();
        /// <summary>
        /// Lamps are lit in list order, indexed by countFinish, one per successful press.
        /// </summary>
        [SerializeField] List<SpriteRenderer> l_lampsSprites = new List<SpriteRenderer>();

        /// <summary>
        /// Counts consecutive successful presses since the last failed one.
        /// </summary>
        int countFinish;
        //--//
        bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            // Example: all zones true on three taps in a row lights lamps 0, 1 and 2, and the
            // third tap reaches the count of 3 and calls LevelFinish.
            if (checkCenterList.TrueForAll(p => p.centerIsActiveBool == true))
            {
                if (countFinish < l_lampsSprites.Count)
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(23);
                    }
                }
                l_lampsSprites[countFinish].enabled = true;
                countFinish++;
                if (countFinish == 3)
                {
                    LevelFinish();
                }
            } else
            {
                // One press with any zone empty darkens every lamp and restarts the sequence from
                // zero.
                l_lampsSprites.ForEach(p => p.enabled = false);
                countFinish = 0;
            }

        }

        public override void LevelFinish()
        {
            button.GetComponent<BoxCollider2D>().enabled = false;
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {

        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                // Set before anything else, so repeated calls to this method or ReloadLevel do
                // nothing while the scene switch is pending.
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // The target scene name is "Level" followed by currentNameScene + 1. ReloadLevel
                // uses currentNameScene itself.
                GetComponent<GameController>().f_LoadNextSceneOrReload($"Level{levelInfoGame.currentNameScene + 1}");
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload($"Level{levelInfoGame.currentNameScene}");
            }
        }

        public override void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
            if (touchController.questItem.name == "Button")
            {
                // Returns the button to local y -2.05 after TapObject pressed it to -2.28, each
                // move taking 0.2 seconds.
                button.DOLocalMoveY(-2.05f, 0.2f);
            }
        }

        public override void StartLevel()
        {

        }

        public override void SwipeObject(GameObject obj)
        {

        }

        public override void TapObject(GameObject obj)
        {
            // Only a touch whose quest item is named Button counts, and each press checks the
            // zones exactly once.
            if (touchController.questItem.name == "Button")
            {
                button.DOLocalMoveY(-2.28f, 0.2f);
                LevelConditionToFinish();
            }
        }
    }
}
