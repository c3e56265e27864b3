/*
 * Checks a sequence of tapped buttons against an expected sequence and, on a match, disables the
 * configured colliders and opens the door. TapObject reads the button value of
 * touchController.questItem and appends it to tapList, then calls LevelConditionToFinish. That
 * method compares tapList with rightList position by position once both have the same length.
 * LoadNextLevel and ReloadLevel share the b_loadScene flag, so only the first of them loads a
 * scene.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController31 : ILevelController
    {
        [SerializeField]
        public LevelInfoGame levelInfoGame;
        [SerializeField]
        public DoorController doorController;
        [SerializeField]
        public TouchController touchController;
        [SerializeField]
        public DataController dataController;

        /// <summary>
        /// Number of positions where tapList matches rightList in the current check; it is reset
        /// only after a failed check, because a full match ends the puzzle.
        /// </summary>
        private int count = 0;
        /// <summary>
        /// Expected sequence, compared index by index against tapList.
        /// </summary>
        public List<Level31Info> rightList = new List<Level31Info>();
        public List<Level31Info> tapList = new List<Level31Info>();
        public List<Collider2D> collidersOff = new List<Collider2D>();

        /// <summary>
        /// Set by the first call of LoadNextLevel or ReloadLevel so that any later call does
        /// nothing.
        /// </summary>
        private bool b_loadScene = false;

        public override void LevelConditionToFinish()
        {
            // Nothing is checked until the entry is as long as the answer. Example: with rightList
            // left, up, right, the taps left, up, down give count 2 of 3, so tapList is cleared
            // and entry starts over.
            if (tapList.Count == rightList.Count)
            {
                for (int i = 0; i < tapList.Count; i++)
                {
                    if (tapList[i].buttons == rightList[i].buttons)
                    {
                        count++;
                    }
                }

                if (count == rightList.Count)
                {
                    LevelFinish();
                }
                else
                {
                    count = 0;
                    tapList.Clear();
                }
            }
        }

        public override void LevelFinish()
        {
            collidersOff.ForEach(p => p.enabled = false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (b_loadScene != true)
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
            if (b_loadScene != true)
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
            // The obj argument is unused; the method hides the quest item's sprite, undoing the
            // highlight set in TapObject.
            touchController.questItem.GetComponent<SpriteRenderer>().enabled = false;
        }

        public override void StartLevel()
        {
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            touchController.questItem.GetComponent<SpriteRenderer>().enabled = true;

            var m_level31Info = new Level31Info();
            m_level31Info.buttons = touchController.questItem.GetComponent<Level31ButtonInfo>().buttonInfo.buttons;


            // A left press on a non-empty sequence discards the earlier taps and starts a new
            // sequence with this press; on an empty list, left is simply appended like any other
            // button.
            if (tapList.Count > 0 && touchController.questItem.GetComponent<Level31ButtonInfo>().buttonInfo.buttons == Level31Info.Buttons.left)
            {
                tapList.Clear();
                tapList.Add(m_level31Info);
            }
            else
            {
                tapList.Add(m_level31Info);
            }
            LevelConditionToFinish();
        }
    }
}
