/*
 * Runs an ordered weighing puzzle. Tapping a Level95ButtonInfo switches off every button collider
 * and starts that button's circle turning. A finished turn appends the button to l_tappedBtns and
 * calls LevelImplementation, which checks the newest entry against l_winBtnList at m_winCounter. A
 * match advances the counter, and a mismatch plays a sound and clears both the list and the
 * counter. When the counter equals the win list length, LevelFinish runs 0.5 seconds later.
 * ResetObject turns the circle back and, until the level is finished, switches the colliders on
 * again.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController95 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// Filled by the buttons themselves. Each match adds one to both this list and
        /// m_winCounter, and each mismatch clears both, so the newest entry always sits at index
        /// m_winCounter.
        /// </summary>
        public List<Level95ButtonInfo> l_tappedBtns = new List<Level95ButtonInfo>();

        [SerializeField]
        private Transform m_wheigher;
        [SerializeField]
        private List<Level95ButtonInfo> l_winBtnList = new List<Level95ButtonInfo>();
        [SerializeField]
        private List<Collider2D> l_collidersOff = new List<Collider2D>();
        [SerializeField]
        private List<Level95ButtonInfo> l_allBtns = new List<Level95ButtonInfo>();

        private bool b_loadScene;
        private int m_winCounter;
        private Level95ButtonInfo m_level95BtnInfo;
        private bool b_levelFinished;

        public override void LevelConditionToFinish()
        {
            // b_levelFinished stops a second Invoke if this check runs again after the target is
            // reached.
            if (m_winCounter == l_winBtnList.Count && !b_levelFinished)
            {
                b_levelFinished = true;

                Invoke("LevelFinish", 0.5f);
            }
        }

        public override void LevelFinish()
        {
            l_collidersOff.ForEach(p => p.enabled = false);
            // The weigher drops to local y -8 over 1 second while the door opens straight away.
            m_wheigher.DOLocalMoveY(-8f, 1f);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            if (l_tappedBtns.Count > 0)
            {
                // Suppose the win list is Red, Green. A finished Red turn gives list [Red] with
                // index 0, which matches, so the counter becomes 1. A later Blue gives [Red, Blue]
                // and compares index 1 with Green, which does not match, so everything resets to
                // 0.
                if (l_tappedBtns[m_winCounter].m_infoColors == l_winBtnList[m_winCounter].m_infoColors)
                {
                    m_winCounter++;
                }
                else
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayMainSound(25);
                    }
                    l_tappedBtns.Clear();
                    m_winCounter = 0;
                }

                LevelConditionToFinish();
            }
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene,
                    GetComponent<GameController>().m_timeOnLevel);

                doorController.doorCollider.enabled = false;

                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = "";

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // The reload event is sent only when an analytics instance exists. The time on the
                // level is truncated to whole seconds.
                if (GoogleAnalyticsV4.instance != null)
                {
                    GoogleAnalyticsV4.instance.LogEvent("Reload level", "Level" + levelInfoGame.currentNameScene,
                    "Time on reloaded level" + levelInfoGame.currentNameScene + ": " + ((int)GetComponent<GameController>().m_timeOnLevel).ToString() + "sec", 1);
                }

                doorController.doorCollider.enabled = false;

                dataController.Save();
                SavePrefs.ExitTime = "";

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            if (m_level95BtnInfo != null)
            {
                m_level95BtnInfo.f_RotateToStart();
                // Once the level is finished the colliders stay off, so no further turns can reach
                // l_tappedBtns.
                if (!b_levelFinished)
                {
                    for (int i = 0; i < l_allBtns.Count; i++)
                    {
                        l_allBtns[i].f_TurnOnOwnCollider();
                    }
                }
                // Cleared so that a later ResetObject with no fresh button tap does nothing.
                m_level95BtnInfo = null;
            }
        }

        public override void StartLevel()
        {
            b_loadScene = false;

            m_wheigher.DOLocalMoveY(1.6f, 1.5f);
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            // A tap on anything without the component leaves this null, and both this method and
            // ResetObject then do nothing.
            m_level95BtnInfo = obj.GetComponent<Level95ButtonInfo>();
            if (m_level95BtnInfo != null)
            {
                for (int i = 0; i < l_allBtns.Count; i++)
                {
                    l_allBtns[i].f_TurnOffOwnCollider();
                }
                m_level95BtnInfo.f_RotateCircle();
            }
        }
    }
}
