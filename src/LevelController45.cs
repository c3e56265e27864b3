/*
 * Runs room 45. Each frame until it finishes, it checks two flags set from outside and opens the
 * door once both are true. b_isFinish stops further checks, so the door opens once. LoadNextLevel
 * and ReloadLevel share the b_loadScene guard, so only the first of them to be called does
 * anything. That call disables the door collider, saves player data, clears the stored exit time
 * and asks the GameController on this object to load a scene by name.
 */
using UnityEngine;

namespace DraleRa {
    /// <summary>
    /// Room 45: both named objects held at once (Level45Touch sets the two bools) open the door.
    /// </summary>
    public class LevelController45 : ILevelController {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public DataController dataController;

        public Collider2D touchLeftCollider;
        public Collider2D touchRightCollider;
        [HideInInspector]
        public bool leftTouchBool;
        [HideInInspector]
        public bool rightTouchBool;

        private bool b_isFinish;
        private bool b_loadScene;

        void Update() {
            if (!b_isFinish) {
                LevelConditionToFinish();
            }
        }

        /// <summary>
        /// Also callable from outside, but opening the door here does not depend on b_isFinish,
        /// which is set only here.
        /// </summary>
        public override void LevelConditionToFinish() {
            if (leftTouchBool && rightTouchBool) {
                b_isFinish = true;
                LevelFinish();
            }
        }

        public override void LevelFinish() {
            doorController.OpenDoor();
        }

        public override void LevelImplementation() {
        }

        public override void LoadNextLevel() {
            // The guard is never reset, so repeated taps on the door, or a reload after a
            // next-level request, do nothing on this instance.
            if (!b_loadScene) {
                b_loadScene = true;
                // Needs a GameController on this same object; its m_timeOnLevel is logged with the
                // level number.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // Completion is recorded only when a LevelManager exists in the loaded scenes.
                if (FindObjectOfType<LevelManager>()) {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // With currentNameScene 45 this loads "Level46"; ReloadLevel builds "Level45" from
                // the same number.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel() {
            if (!b_loadScene) {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose() {
        }

        public override void ResetObject(GameObject obj) {
        }

        public override void StartLevel() {
        }

        public override void SwipeObject(GameObject obj) {
        }

        public override void TapObject(GameObject obj) {
        }
    }
}//LevelController45
