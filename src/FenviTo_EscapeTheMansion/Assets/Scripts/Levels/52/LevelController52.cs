/*
 * Handles a number-dial puzzle with up buttons and down buttons. Tapping an up button advances its
 * sprite and re-checks whether every up button is winning. Tapping a down button tweens it to
 * local Y -2.1 and moves its marker, and ResetObject tweens it back to -1.95. Finishing disables
 * every button collider, hides the markers and opens the door. LoadNextLevel and ReloadLevel share
 * the b_loadScene guard, which StartLevel clears.
 */
namespace DraleRa
{
    #region

    using System.Collections.Generic;

    using DG.Tweening;

    using UnityEngine;

    #endregion

    public class LevelController52 : ILevelController
    {
        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public DataController dataController;

        /// <summary>
        /// Read by each Level52UpButtonInfo through its controller reference; list order sets which
        /// sprite each counter value shows.
        /// </summary>
        public List<Sprite> l_numbersSprites = new List<Sprite>();

        [SerializeField]
        private List<Level52UpButtonInfo> l_level52UpButtonInfo = new List<Level52UpButtonInfo>();

        [SerializeField]
        private List<Level52DownButtonInfo> l_level52DownButtonInfo = new List<Level52DownButtonInfo>();

        /// <summary>
        /// Hidden on finish, alongside disabling the buttons.
        /// </summary>
        [SerializeField]
        private List<SpriteRenderer> l_markers = new List<SpriteRenderer>();

        private bool b_loadScene;

        /// <summary>
        /// Set on tap and cleared on reset; while it is non-null, ResetObject moves the released
        /// object back up.
        /// </summary>
        private Level52DownButtonInfo m_level52DownButtonInfo;

        private Level52UpButtonInfo m_level52UpButtonInfo;

        public override void LevelConditionToFinish()
        {
            // Only up buttons decide the win; an empty list would finish on the first up-button
            // tap.
            if (this.l_level52UpButtonInfo.TrueForAll(p => p.info.b_isWin == true))
            {
                this.LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            this.l_level52UpButtonInfo.ForEach(
                p => p.GetComponent<BoxCollider2D>().enabled = false);
            this.l_level52DownButtonInfo.ForEach(
                p => p.GetComponent<BoxCollider2D>().enabled = false);
            this.l_markers.ForEach(p => p.enabled = false);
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
            if (this.m_level52DownButtonInfo != null)
            {
                this.m_level52DownButtonInfo = null;
                // Moves the obj passed in, not the cached button, so the press and release pair
                // only lines up when both refer to the same object.
                obj.transform.DOLocalMoveY(-1.95f, 0.1f);
            }

            if (this.m_level52UpButtonInfo != null)
            {
                this.m_level52UpButtonInfo = null;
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
            // Both lookups run on every tap, so an object carrying both components would do both
            // actions.
            this.m_level52UpButtonInfo = obj.GetComponent<Level52UpButtonInfo>();
            this.m_level52DownButtonInfo = obj.GetComponent<Level52DownButtonInfo>();

            if (this.m_level52DownButtonInfo != null)
            {
                // DOTween press animation: 0.15 units down over 0.1 seconds, undone in
                // ResetObject.
                obj.transform.DOLocalMoveY(-2.1f, 0.1f);
                this.m_level52DownButtonInfo.f_MoveMarker();
            }

            if (this.m_level52UpButtonInfo != null)
            {
                this.m_level52UpButtonInfo.f_ChangePicture();
                // Down-button taps never reach this check, so only up-button taps can finish the
                // level.
                this.LevelConditionToFinish();
            }
        }
    }
}
