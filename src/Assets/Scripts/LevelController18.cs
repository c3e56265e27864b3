/*
 * Runs a level whose door opens only when every object in objCheckList is active and canWin is
 * set. TapObject clears canWin and pins the tapped object static and upright. ResetObject sets
 * canWin and makes the object dynamic again. StartLevel clears every isActive flag. LoadNextLevel
 * and ReloadLevel save data and pass a scene name to GameController; the b_loadScene flag lets
 * only the first call of either one run.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

namespace DraleRa
{
    public class LevelController18 : ILevelController
    {
        public List<Level18ObjectCollide> objCheckList = new List<Level18ObjectCollide>();
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// False until ResetObject runs, so a finish check made before any reset fails.
        /// </summary>
        private bool canWin;
        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            // TrueForAll returns true on an empty list, so with no objects listed canWin alone
            // decides.
            if (objCheckList.TrueForAll(p => p.isActive == true) && canWin == true)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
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

                // With currentNameScene holding the number 18, this requests "Level19".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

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
            canWin = true;

            // These changes go to touchController.questItem, which need not be the obj passed in;
            // its hole flag is cleared and its collider made solid again.
            touchController.questItem.GetComponent<Level18ObjectCollide>().collideHoleBool = false;
            touchController.questItem.GetComponent<BoxCollider2D>().isTrigger = false;

            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            obj.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeRotation;
        }

        public override void StartLevel()
        {
            objCheckList.ForEach(p => p.isActive = false);
        }

        public override void SwipeObject(GameObject obj)
        {

        }

        public override void TapObject(GameObject obj)
        {
            canWin = false;

            touchController.questItem.GetComponent<Level18ObjectCollide>().isActive = false;

            // A static body ignores forces, which holds the object where it was tapped.
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            touchController.questItem.GetComponent<BoxCollider2D>().isTrigger = true;
            obj.transform.localRotation = Quaternion.identity;
        }
    }
}
