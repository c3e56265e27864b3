/*
 * Handles a button-toggling puzzle. Each tap on an object carrying Level51ButtonInfo calls its
 * f_SetInfo and then re-checks the finish rule. The level finishes when every button in the win
 * list is active and every button in the other list is inactive. Finishing hides the win buttons'
 * sprites, disables all button colliders and opens the door. LoadNextLevel and ReloadLevel share
 * the b_loadScene guard, which StartLevel clears.
 */
namespace DraleRa
{
    #region

    using System.Collections.Generic;
    using UnityEngine;

    #endregion

    public class LevelController51 : ILevelController
    {
        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public DataController dataController;

        /// <summary>
        /// Every button in the level; on finish only their CircleCollider2D components are turned
        /// off, which stops further taps.
        /// </summary>
        [SerializeField]
        private List<Level51ButtonInfo> l_level51ButtonInfo = new List<Level51ButtonInfo>();

        /// <summary>
        /// Buttons that must all be active for the level to finish.
        /// </summary>
        [SerializeField]
        private List<Level51ButtonInfo> l_winLevel51ButtonInfo = new List<Level51ButtonInfo>();

        /// <summary>
        /// Buttons that must all be inactive for the level to finish.
        /// </summary>
        [SerializeField]
        private List<Level51ButtonInfo> l_otherLevel51ButtonInfo = new List<Level51ButtonInfo>();

        /// <summary>
        /// Set by whichever of LoadNextLevel or ReloadLevel runs first, so repeated door triggers
        /// do not save or load twice.
        /// </summary>
        private bool b_loadScene;

        /// <summary>
        /// Last tapped button, or null if the tapped object had no Level51ButtonInfo; ResetObject
        /// clears it.
        /// </summary>
        private Level51ButtonInfo c_level51ButtonInfo;

        public override void LevelConditionToFinish()
        {
            // TrueForAll returns true for an empty list, so an empty win list leaves only the
            // other-list check.
            if (this.l_winLevel51ButtonInfo.TrueForAll(p => p.info.b_isActive))
            {
                if (this.l_otherLevel51ButtonInfo.TrueForAll(p => !p.info.b_isActive))
                {
                    this.LevelFinish();
                }
            }
        }

        public override void LevelFinish()
        {
            // Only win buttons lose their sprite; the other buttons stay visible but untappable.
            this.l_winLevel51ButtonInfo.ForEach(_ => _.GetComponent<SpriteRenderer>().enabled = false);
            this.l_level51ButtonInfo.ForEach(_ => _.GetComponent<CircleCollider2D>().enabled = false);
            this.doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (!this.b_loadScene)
            {
                this.b_loadScene = true;

                // Logged before the scene load is requested, using the time GameController has
                // tracked on this level.
                GoogleAnalyticsManager.LogLevelCompleted(this.levelInfoGame.currentNameScene, this.GetComponent<GameController>().m_timeOnLevel);

                this.doorController.doorCollider.enabled = false;
                // Level completion is recorded only when a LevelManager exists in the scene.
                if (Object.FindObjectOfType<LevelManager>())
                {
                    Object.FindObjectOfType<LevelManager>().CompleteLevel();
                }

                this.dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // Requests the scene named after currentNameScene plus one.
                this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (this.levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!this.b_loadScene)
            {
                this.b_loadScene = true;

                this.doorController.doorCollider.enabled = false;

                this.dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // Same save steps as LoadNextLevel but reloads the current scene, with no
                // analytics or completion call.
                this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + this.levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            // The obj argument is ignored; only the cached button reference is dropped.
            if (this.c_level51ButtonInfo != null)
            {
                this.c_level51ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            this.b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            // Non-button objects yield null and the tap is ignored.
            this.c_level51ButtonInfo = obj.GetComponent<Level51ButtonInfo>();

            if (this.c_level51ButtonInfo != null)
            {
                this.c_level51ButtonInfo.f_SetInfo();
                this.LevelConditionToFinish();
            }
        }
    }
}
