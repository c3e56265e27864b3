/*
 * Runs a tilt-and-tap puzzle. Each frame Update rounds the device's x acceleration and enables one
 * of three colliders for a left, centre or right tilt, so which objects can be reached depends on
 * how the phone is held. Tapping an object that has a Level68ButtonInfo rotates it and then checks
 * whether every listed button reports b_isWin. When they all do, LevelFinish disables all three
 * colliders, stops the tilt updates and opens the door.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections.Generic;

namespace DraleRa
{
    public class LevelController68 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        Collider2D m_leftObject;        
        [SerializeField]
        Collider2D m_rightObject;        
        [SerializeField]
        Collider2D m_centerObject;
        [SerializeField]
        List<Level68ButtonInfo> l_level68ButtonInfo = new List<Level68ButtonInfo>();

        Vector3 accelerationDir;
        float m_accelerationX;

        bool b_loadScene;
        bool b_levelFinished;

        Level68ButtonInfo m_level68ButtonInfo;

        private void Update()
        {
            if (b_levelFinished == false)
            {
                accelerationDir = Input.acceleration;
                m_accelerationX = (float)System.Math.Round(accelerationDir.x, 1);
                // After rounding to one decimal, x = -0.93 becomes -0.9 and selects the left
                // collider. A value of -1.2 falls outside [-1, -0.9], and so does 0.5, which lies
                // between the ranges; neither matches any branch, so the colliders keep their
                // previous state.
                if (m_accelerationX <= -0.9f && m_accelerationX >= -1f)
                {
                    m_leftObject.enabled = true;
                    m_centerObject.enabled = false;
                    m_rightObject.enabled = false;
                }
                if (m_accelerationX >= 0.9f && m_accelerationX <= 1f)
                {
                    m_leftObject.enabled = false;
                    m_centerObject.enabled = false;
                    m_rightObject.enabled = true;
                }
                // The three ranges do not overlap, so at most one branch runs per frame.
                if (m_accelerationX <= 0.1f && m_accelerationX >= -0.1f)
                {
                    m_leftObject.enabled = false;
                    m_centerObject.enabled = true;
                    m_rightObject.enabled = false;
                }
            }
        }

        public override void LevelConditionToFinish()
        {
            // Checked only from TapObject, so a win is detected at the moment of the tap that
            // completes the last button.
            if (l_level68ButtonInfo.TrueForAll(p => p.b_isWin))
                LevelFinish();
        }

        public override void LevelFinish()
        {
            m_leftObject.enabled = false;
            m_centerObject.enabled = false;
            m_rightObject.enabled = false;
            // Setting this stops Update, which would otherwise enable a collider again on the next
            // frame.
            b_levelFinished = true;
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            // Only the first call after StartLevel proceeds; ReloadLevel shares this flag, so once
            // either one starts a scene change, the other is ignored.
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
            if (m_level68ButtonInfo != null)
            {
                m_level68ButtonInfo = null;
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
            m_level68ButtonInfo = obj.GetComponent<Level68ButtonInfo>();
            if (m_level68ButtonInfo != null)
            {
                m_level68ButtonInfo.f_RotateObject();
                LevelConditionToFinish();
            }
        }
    }
}
