/*
 * Checks a sequence of tapped buttons against a fixed winning order. Each TapObject appends the
 * button and re-scans the pushed list against l_winButtons by position and name. A wrong tap plays
 * an error sound and clears the list, so the player starts over. A correct tap plays a success
 * sound, and a full match disables the winning buttons' colliders and opens the door. b_loadScene
 * makes LoadNextLevel and ReloadLevel act once per level start.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController56 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        private bool b_loadScene;

        [SerializeField]
        private int             count;

        [SerializeField]
        private List<GameObject>    l_winButtons = new List<GameObject> ();
        [SerializeField]
        private List<GameObject>    l_pushButtons = new List<GameObject> (); 

        /// <summary>
        /// Limits each check to one sound and is set back to true at the end of
        /// LevelConditionToFinish.
        /// </summary>
        private bool b_oneTime = true;

        public override void LevelConditionToFinish()
        {
            count = 0;
            // Earlier positions were already matched on earlier taps, so only the newest tap can
            // mismatch. For example, with winning order A, B, C, tapping A then C gives a match at
            // i=0, then C against B at i=1 is a mismatch: the error sound plays and the list is
            // cleared.
            for (int i = 0; i < l_pushButtons.Count; i++)
            {
                // Buttons are compared by GameObject name, so any pushed object whose name matches
                // the winning one at that position counts.
                if (l_pushButtons[i].name == l_winButtons[i].name)
                {
                    // The success sound fires only when the last pushed position matches, which
                    // means once per correct tap.
                    if (b_oneTime && i == l_pushButtons.Count - 1)
                    {
                        b_oneTime = false;
                        if (SoundController.Instance != null)
                        {
                            SoundController.Instance.PlayMainSound((int)SoundController.MusicName.CellWin);
                        }
                    }
                    count++;
                }
                else
                {
                    if (b_oneTime)
                    {
                        b_oneTime = false;
                        if (SoundController.Instance != null)
                        {
                            SoundController.Instance.PlayMainSound((int)SoundController.MusicName.ErrorAnd);
                        }
                    }
                    count = 0;
                    // Clearing sets l_pushButtons.Count to zero, so the loop ends right after a
                    // mismatch and count stays 0.
                    l_pushButtons.Clear();
                }
            }

            // A win needs as many consecutive matches as there are winning buttons, for example
            // three correct taps for a three-button order.
            if (count == l_winButtons.Count)
            {
                LevelFinish();
            }
            b_oneTime = true;
        }

        public override void LevelFinish()
        {
            l_winButtons.ForEach(p => {
                // Each winning button must carry a BoxCollider2D, and disabling these colliders
                // stops further taps after the win.
                p.GetComponent<BoxCollider2D>().enabled = false;
             });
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
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
            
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

            l_pushButtons.Add(obj);
            LevelConditionToFinish();
        }
    }
}
