/*
 * Runs a tap puzzle. TapObject passes each tapped object that carries a Level67ButtonInfo to its
 * f_SetRandomColor, then checks again whether every listed button reports b_isWin. When all of
 * them do, LevelFinish disables each button's CircleCollider2D so further taps cannot change their
 * state, and opens the door.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace DraleRa
{
    public class LevelController67 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        List<Level67ButtonInfo> l_level67ButttonInfo = new List<Level67ButtonInfo>();
        bool b_loadScene;

        /// <summary>
        /// Sprite pool read by every Level67ButtonInfo, which picks entries from it by random
        /// index.
        /// </summary>
        public List<Sprite> l_sprites = new List<Sprite>();
        Level67ButtonInfo m_level67ButtonInfo;

        public override void LevelConditionToFinish()
        {
            // TrueForAll is true for an empty list, so with no buttons assigned, the first tap on
            // any Level67ButtonInfo finishes the level.
            if (l_level67ButttonInfo.TrueForAll(p => p.b_isWin))
                LevelFinish();
        }

        public override void LevelFinish()
        {
            l_level67ButttonInfo.ForEach(p => p.GetComponent<CircleCollider2D>().enabled = false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            // Only the first call after StartLevel proceeds, so a second trigger cannot log or
            // load twice.
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            // Only drops the cached reference to the last tapped button; the button's own counter
            // and sprite stay as they are.
            if (m_level67ButtonInfo != null)
            {
                m_level67ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            // Objects without a Level67ButtonInfo return null here and are ignored.
            m_level67ButtonInfo = obj.GetComponent<Level67ButtonInfo>();
            if (m_level67ButtonInfo != null)
            {
                m_level67ButtonInfo.f_SetRandomColor();
                LevelConditionToFinish();
            }
        }
    }
}
