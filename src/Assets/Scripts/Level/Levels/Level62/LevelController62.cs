/*
 * Checks a tapped button sequence against a serialized win list and opens the door once the whole
 * list is matched in order. TapObject lights the button and appends its enum value, and
 * LevelConditionToFinish compares the taps position by position. A wrong tap restarts the attempt
 * with that tap as its first entry. ResetObject turns the last tapped button's sprite off.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DraleRa;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController62 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;

        public DataController dataController;

        private bool b_loadScene;

        private Level62ButtonInfo m_level62ButtonInfo;

        /// <summary>
        /// The target order of button values; its length is the number of correct taps needed.
        /// </summary>
        [SerializeField] private List<Level62ButtonInfo.CountEnum> l_winList = new List<Level62ButtonInfo.CountEnum>();
        private List<Level62ButtonInfo.CountEnum> l_tapButtons = new List<Level62ButtonInfo.CountEnum>();

        [SerializeField] private List<Collider2D> l_collidersOff = new List<Collider2D>();

        private int count;

        /// <summary>
        /// Limits each check to one sound at most; it is set back to true at the end of every
        /// check.
        /// </summary>
        private bool b_oneTime = true;

        public override void LevelConditionToFinish()
        {
            count = 0;
            // l_winList is indexed by tap position, so the tap list must stay no longer than the
            // win list; the level finishes when it reaches that length with every entry matching.
            for (int i = 0; i < l_tapButtons.Count; i++)
            {
                if (l_tapButtons[i] == l_winList[i])
                {
                    // Sound 23 plays only when the newest tap matches and no earlier position
                    // failed.
                    if (b_oneTime && i == l_tapButtons.Count - 1)
                    {
                        b_oneTime = false;
                        if (SoundController.Instance != null)
                            SoundController.Instance.PlayMainSound(23);
                    }
                    count++;
                }
                else
                {
                    if (b_oneTime)
                    {
                        b_oneTime = false;
                        if (SoundController.Instance != null)
                            SoundController.Instance.PlayMainSound(9);
                    }
                    count = 0;
                    // With win list A, B, C, taps A, B, A mismatch at index 2 and the list becomes
                    // just A; the loop then ends because the index has passed the new count, so a
                    // following B continues A, B.
                    l_tapButtons.Clear();
                    l_tapButtons.Add(m_level62ButtonInfo.info.m_countEnum);
                }
            }

            if(count == l_winList.Count)
            {
                LevelFinish();
            }

            b_oneTime = true;
        }

        public override void LevelFinish()
        {
            // Disabling these colliders stops further taps once the door opens.
            l_collidersOff.ForEach(p => p.enabled = false);

            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            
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
            // Clearing the reference makes a second reset do nothing until another button is
            // tapped.
            if(m_level62ButtonInfo != null)
            {
                m_level62ButtonInfo.f_SpriteOff();
                m_level62ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            // Clears the one-shot flag so LoadNextLevel or ReloadLevel can run once in this level.
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
        
        }

        public override void TapObject(GameObject obj)
        {
            m_level62ButtonInfo = obj.GetComponent<Level62ButtonInfo>();
            // Objects without a Level62ButtonInfo are ignored and do not count as taps.
            if (m_level62ButtonInfo != null)
            {
                m_level62ButtonInfo.f_SpriteOn();
                l_tapButtons.Add(m_level62ButtonInfo.info.m_countEnum);
                LevelConditionToFinish();
            }
        }
    }
}
