/*
 * Runs a puzzle level that finishes once every listed button reports a win. Taps go to TapObject,
 * which rotates the tapped object's Level93BtnInfo and keeps it as the last tapped button. When
 * LevelConditionToFinish finds all buttons winning, LevelFinish locks the buttons and opens the
 * door. LoadNextLevel and ReloadLevel share the b_loadScene guard, and StartLevel clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa

{
    public class LevelController93 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        List<Level93BtnInfo> l_lvl93BtnInfo = new List<Level93BtnInfo>();

        /// <summary>
        /// Makes the save and scene load run at most once until StartLevel clears it, even if
        /// either load method is called again.
        /// </summary>
        bool b_loadScene = false;

        public override void LevelConditionToFinish()
        {
            if(l_lvl93BtnInfo.TrueForAll(p => p.b_isWin) == true)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            // Turning off each button's collider stops later taps from rotating a solved button.
            l_lvl93BtnInfo.ForEach(p => p.GetComponent<CircleCollider2D>().enabled = false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (b_loadScene == false)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // The scene name is built from currentNameScene plus one, while ReloadLevel builds
                // it from currentNameScene alone.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (b_loadScene == false)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            // The obj argument is ignored, and only the cached last-tapped button is cleared.
            if(m_level93BtnInfo != null)
            {
                m_level93BtnInfo = null;

            }
        }

        public override void StartLevel()
        {
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {

        }

        Level93BtnInfo m_level93BtnInfo = null;

        public override void TapObject(GameObject obj)
        {
            // Tapped objects without a Level93BtnInfo set the cache to null and are otherwise
            // ignored.
            m_level93BtnInfo = obj.GetComponent<Level93BtnInfo>();

            if(m_level93BtnInfo != null)
            {
                m_level93BtnInfo.f_RotateButton();
            }
        }
    }
}
