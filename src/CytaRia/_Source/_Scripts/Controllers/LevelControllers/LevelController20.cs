/*
 * Drops physics objects one at a time when the device is jerked hard along its vertical axis, then
 * handles door opening and scene changes for the level. Update reads the accelerometer.
 * LevelImplementation releases the front body of objRB. The moveDevice flag stops further releases
 * until Level20CollideObj reports a floor hit or StartLevel runs.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController20 : ILevelController
    {
        /// <summary>
        /// Bodies are released in list order and each is removed once released, so each drops at
        /// most once.
        /// </summary>
        public List<Rigidbody2D> objRB = new List<Rigidbody2D>();
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        Vector3 accelerationDir;
        [HideInInspector]
        public bool moveDevice = true;
        bool b_loadScene;

        private void Update()
        {
            accelerationDir.y = Input.acceleration.y;

            // Only y is ever written, so sqrMagnitude is y squared and the threshold means |y| >=
            // 2: y = -2.1 gives 4.41 and triggers, y = 1.5 gives 2.25 and does not.
            if (accelerationDir.sqrMagnitude >= 4)
            {
                if (moveDevice == true)
                {
                    // The flag is cleared before releasing, so a shake that lasts several frames
                    // releases only one body.
                    moveDevice = false;
                    LevelImplementation();
                }
            }
        }


        public override void LevelConditionToFinish() { }

        public override void LevelFinish()
        {
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // With an empty list nothing happens; a null front entry is left in place.
            if (objRB.Count > 0 && objRB[0] != null)
            {
                objRB[0].isKinematic = false;
                if (objRB[0].gameObject.name == "ItemToInventory")
                {
                    objRB[0].GetComponent<PolygonCollider2D>().enabled = true;
                }
                objRB.RemoveAt(0);
            }
        }

        public override void LoadNextLevel() {
            // Whichever of LoadNextLevel or ReloadLevel runs first sets this, and every later call
            // to either is ignored.
            if(!b_loadScene)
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
                // The parentheses add 1 before the concatenation with "Level".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }
        public override void ReloadLevel()
        {
            if(!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }
        public override void ReloadLevelIfLose() {  }

        public override void ResetObject(GameObject obj) {}

        public override void StartLevel()
        {
            moveDevice = true;
        }

        public override void SwipeObject(GameObject obj)  {}

        public override void TapObject(GameObject obj) {}
    }
}
