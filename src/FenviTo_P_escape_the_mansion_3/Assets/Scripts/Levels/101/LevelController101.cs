/*
 * Runs level 101, where signs must be tapped in a set order. Taps are routed to the book toggle, a
 * sign or the magic ball. Each activated sign adds itself to l_tapedList, and tapping the ball
 * makes LevelConditionToFinish compare that list position by position with l_winList and set
 * b_isWin. On a win the ball calls LevelFinish, which hides the book, disables the listed
 * colliders and opens the door. Opening the book calls f_SetDefaultSigns to clear all progress.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController101 : ILevelController
    {
        /// <summary>
        /// Shared with Level101OpenCloseBook, which flips it on each toggle.
        /// </summary>
        [HideInInspector]
        public bool b_bookOpened;
        /// <summary>
        /// Written by LevelConditionToFinish and read by Level101MagicBall right after it requests
        /// the check.
        /// </summary>
        [HideInInspector]
        public bool b_isWin;

        [SerializeField]
        private GameObject m_book;

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// Filled and emptied by the signs themselves through their IsActive setter, in activation
        /// order.
        /// </summary>
        public List<Level101ButtonsInfo> l_tapedList = new List<Level101ButtonsInfo>();

        /// <summary>
        /// Sets the required order: the sign at index i must be the i-th one tapped.
        /// </summary>
        [SerializeField]
        private List<Level101ButtonsInfo> l_winList = new List<Level101ButtonsInfo>();

        [SerializeField]
        private List<Collider2D> l_collidersoff = new List<Collider2D>();

        bool b_loadScene;
        private Level101OpenCloseBook m_openCloseBook;
        private Level101ButtonsInfo m_level101BtnInfo;
        private Level101MagicBall m_level101MagicBall;
        private int winConter = 0;

        public override void LevelConditionToFinish()
        {
            // The ordered comparison runs only once every sign in the winning list is active.
            if (l_winList.TrueForAll(p => p.IsActive))
            {
                for (int i = 0; i < l_tapedList.Count; i++)
                {
                    // Example: a winning order A, B, C tapped as A, C, B matches only at index 0.
                    // The count becomes 1 rather than 3, so b_isWin is set to false.
                    if (l_tapedList[i].m_counterInfo == l_winList[i].m_counterInfo)
                    {
                        winConter++;
                    }
                }

                if (winConter == l_winList.Count)
                {
                    b_isWin = true;
                }
                else
                {
                    b_isWin = false;
                }


            }
        }

        public override void LevelFinish()
        {
            m_book.SetActive(false);

            l_collidersoff.ForEach(p => p.enabled = false);

           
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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }


        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            if (m_openCloseBook != null)
            {
                m_openCloseBook = null;
            }
            if (m_level101BtnInfo != null)
            {
                m_level101BtnInfo = null;
            }
            if (m_level101MagicBall != null)
            {
                m_level101MagicBall = null;
            }
        }

        public override void StartLevel()
        {
            winConter = 0;
            b_loadScene = false;

        }



        public override void SwipeObject(GameObject obj)
        {

        }

        public override void TapObject(GameObject obj)
        {
            // All three lookups run for every tap, so one object carrying several components would
            // trigger each handler in the order book, sign, ball.
            m_openCloseBook = obj.GetComponent<Level101OpenCloseBook>();
            m_level101BtnInfo = obj.GetComponent<Level101ButtonsInfo>();
            m_level101MagicBall = obj.GetComponent<Level101MagicBall>();
            
            if(m_openCloseBook != null)
            {
                m_openCloseBook.f_OpenCloseBook();
            }
            if(m_level101BtnInfo != null)
            {
                m_level101BtnInfo.IsActive = true;
            }
            if(m_level101MagicBall != null)
            {
                m_level101MagicBall.f_CheckWin();
            }

        }

        public void f_SetDefaultSigns()
        {
                winConter = 0;
            // Each sign's setter removes it from l_tapedList and makes it tappable again. Clear
            // then also drops any tapped signs that are not in the winning list.
            l_winList.ForEach((p => p.IsActive = false));

            l_tapedList.Clear();
        }
    }
}
