/*
 * Runs level 92. A downward swipe on any object, straight or diagonal, switches the inside handle
 * from its off sprite to its on sprite and schedules LevelFinish one second later. LevelFinish
 * disables the listed colliders and opens the door. f_TakeHandleToInventory hides the handle shown
 * outside. Loading the next level or reloading saves data and happens once per scene through
 * b_loadScene.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController92 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        List<Collider2D> l_collidersOff = new List<Collider2D>();

        [SerializeField] SpriteRenderer m_handleOutSprRend;
        [SerializeField] SpriteRenderer m_handleInOff;
        [SerializeField] SpriteRenderer m_handleInOn;



        /// <summary>
        /// Set on the first load or reload, so repeated requests do nothing until StartLevel clears
        /// it.
        /// </summary>
        bool b_loadScene = false;

        public override void LevelConditionToFinish()
        {
        }

        public override void LevelFinish()
        {
            // Null or destroyed colliders in the list are skipped.
            l_collidersOff.ForEach(p => { if (p != null) p.enabled = false; });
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
                // The target scene is "Level" followed by currentNameScene + 1.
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
        }

        public override void StartLevel()
        {
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
            // obj only has to be non-null. Which object was swiped is not checked.
            if(obj != null)
            {
                // Any other direction changes nothing.
                if (touchController.Direction == SwipeDirection.Down || touchController.Direction == SwipeDirection.LeftDown || touchController.Direction == SwipeDirection.RightDown)
                {
                    // Each sprite is checked separately, so a missing reference leaves the other
                    // swap intact.
                    if (m_handleInOff != null)
                        m_handleInOff.enabled = false;
                    if (m_handleInOn != null)
                        m_handleInOn.enabled = true;

                    // Invoke calls by method name, so renaming LevelFinish would silently stop the
                    // delayed call. Each qualifying swipe schedules another call.
                    Invoke("LevelFinish", 1);
                }
            }
        }

        public override void TapObject(GameObject obj)
        {
        }

        public void f_TakeHandleToInventory()
        {
            m_handleOutSprRend.enabled = false;
        }
    }
}
