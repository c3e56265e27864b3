/*
 * Runs level 91 as a sequence puzzle. Each tapped button shows its sprite, is appended to
 * l_buttonsPushed and is compared with the button expected at the same position in
 * l_wrightOrderedList. A correct tap advances winCounter, and reaching the list length hides and
 * disables every button and opens the door. A wrong tap plays a sound and restarts the sequence.
 * ResetObject hides the sprite of the last tapped button, and scene loading runs once per scene.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController91 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// Guards LoadNextLevel and ReloadLevel so that only the first call in a scene loads.
        /// StartLevel clears it.
        /// </summary>
        bool b_loadScene = false;

        [SerializeField] SpriteRenderer m_wrongSprite;

        public override void LevelConditionToFinish()
        {
            // With three expected buttons, the third correct tap makes winCounter 3 and finishes
            // the level.
            if(winCounter == l_wrightOrderedList.Count)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            l_allButtons.ForEach(p => 
            {
                // Each button must carry a BoxCollider2D and a SpriteRenderer on the same object.
                p.GetComponent<BoxCollider2D>().enabled = false;
                p.GetComponent<SpriteRenderer>().enabled = false;
            });
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // Buttons match by their Condition and Counter values, not by identity. A correct tap
            // leaves l_buttonsPushed with winCounter entries, and a wrong one empties it while
            // zeroing winCounter, so the next tap lands at index winCounter.
            if(l_buttonsPushed[winCounter].m_condition == l_wrightOrderedList[winCounter].m_condition && l_buttonsPushed[winCounter].m_counter == l_wrightOrderedList[winCounter].m_counter)
            {
                winCounter++;
                LevelConditionToFinish();
            }
            else
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayMainSound(25);
                winCounter = 0;
                l_buttonsPushed.Clear();
            }
        }
        int winCounter = 0;

        IEnumerator EnumWrongTap()
        {
            m_wrongSprite.DOFade(1, 1);
            yield return new WaitForSeconds(1.2f);
            m_wrongSprite.DOFade(0, 1);
        }

        Level91ButtonInfo m_level91ButtonInfo = null;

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
                // Loads the scene named "Level" with currentNameScene + 1, after saving data and
                // clearing SavePrefs.ExitTime.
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

        public List<Level91ButtonInfo> l_buttonsPushed = new List<Level91ButtonInfo>();
        public List<Level91ButtonInfo> l_wrightOrderedList = new List<Level91ButtonInfo>();
        public List<Level91ButtonInfo> l_allButtons = new List<Level91ButtonInfo>();

        public override void ResetObject(GameObject obj)
        {
            if(m_level91ButtonInfo != null)
            {
                // Hides the sprite shown on tap and forgets the cached button. The obj argument is
                // not used.
                m_level91ButtonInfo.f_CloseSprite();
                m_level91ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            winCounter = 0;
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
          
        }

        public override void TapObject(GameObject obj)
        {
            m_level91ButtonInfo = obj.GetComponent<Level91ButtonInfo>();

            if (m_level91ButtonInfo != null)
            {
                m_level91ButtonInfo.f_ShowSprite();
                l_buttonsPushed.Add(m_level91ButtonInfo);
                LevelImplementation();
            }
        }
    }
}
