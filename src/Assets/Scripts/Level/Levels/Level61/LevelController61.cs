/*
 * Runs a puzzle where taps change a button's sprite and shaking the device rescales every button.
 * The level finishes once every designated win button is both in its winning state and in its
 * correct rotation. StartLevel must run first: it builds l_winlist and starts the accelerometer
 * coroutine. After each tap or shake, LevelImplementation recomputes both conditions, then
 * LevelConditionToFinish checks them. LevelFinish sets b_winSecondCondition, which also ends the
 * coroutine loop.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using DraleRa;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController61 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField] private Transform m_firstButton;

        private bool b_loadScene;

        /// <summary>
        /// Button from the most recent tap; ResetObject clears it.
        /// </summary>
        private Level61ButtonInfo m_level61ButtonInfo;

        [SerializeField] private List<Level61ButtonInfo> l_level61ButtonInfo = new List<Level61ButtonInfo>();
        public List<Sprite> l_sprites = new List<Sprite>();
        /// <summary>
        /// Subset of l_level61ButtonInfo marked b_isWinButton. It is null until StartLevel runs, so
        /// taps before then would fail in LevelImplementation.
        /// </summary>
        private List<Level61ButtonInfo> l_winlist;

        private bool b_winOneCondition;
        private bool b_winSecondCondition;

        private Vector3 accelerationDir;
        private Vector3 m_scale;

        /// <summary>
        /// Shake debounce flag. It is cleared when a shake is handled and set again after the 0.25
        /// s wait.
        /// </summary>
        public bool b_moveDevice = true;

        public override void LevelConditionToFinish()
        {
            if(b_winOneCondition && b_winSecondCondition)
            {
                // Delays opening the door by half a second after the last move that satisfies both
                // conditions.
                Invoke("LevelFinish", 0.5f);
            }
        }

        public override void LevelFinish()
        {
            // Setting this flag makes the EnumAcceleration loop exit on its next check.
            b_winSecondCondition = true;
            l_level61ButtonInfo.ForEach(p => p.GetComponent<BoxCollider2D>().enabled = false);
            l_level61ButtonInfo.ForEach(p => p.info.m_spriteRenderer.enabled = false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // TrueForAll is true for an empty list, so with no win buttons both conditions hold
            // and the first tap finishes the level.
            if (l_winlist.TrueForAll(p => p.info.b_isWin))
            {
                b_winOneCondition = true;
            }
            else
            {
                b_winOneCondition = false;
            }

            if (l_winlist.TrueForAll(p => p.info.b_isCurrentRotTrue))
            {
                b_winSecondCondition = true;
            }
            else
            {
                b_winSecondCondition = false;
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
            if (m_level61ButtonInfo != null)
            {
                m_level61ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            // Only buttons flagged as win buttons count toward the finish conditions; the rest
            // only react to taps and shakes.
            l_winlist = l_level61ButtonInfo.Where(p => p.info.b_isWinButton == true).ToList();
            b_loadScene = false;
            StartCoroutine("EnumAcceleration");
        }

        public override void SwipeObject(GameObject obj)
        {
        
        }

        public override void TapObject(GameObject obj)
        {
            m_level61ButtonInfo = obj.GetComponent<Level61ButtonInfo>();
            if (m_level61ButtonInfo != null)
            {
                m_level61ButtonInfo.ChangeSprite();
                LevelImplementation();
                LevelConditionToFinish();
            }
        }

        private IEnumerator EnumAcceleration()
        {
            while (!b_winSecondCondition)
            {
                accelerationDir = Input.acceleration;

                // Input.acceleration is in g, so a squared magnitude of 6 means a shake of about
                // 2.45 g. Resting still gives roughly 1 and never triggers this.
                if (accelerationDir.sqrMagnitude >= 6 && b_moveDevice)
                {
                    b_moveDevice = false;
                    l_level61ButtonInfo.ForEach(p => p.f_ChangeScale());
                    LevelImplementation();
                    LevelConditionToFinish();
                }

                // After a handled shake, new shakes are ignored for this wait, so one physical
                // shake rescales the buttons only once.
                yield return new WaitForSeconds(0.25f);

                b_moveDevice = true;

                // Adds one more frame before the next accelerometer sample.
                yield return null;
            }
        }
    }
}
