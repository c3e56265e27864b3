/*
 * Runs a tap puzzle in which each tap shows a button and steps its back sprite through l_sprites,
 * and the door opens once every win button shows the winning image. TapObject advances the
 * button's count, sets its canWin, then checks all win buttons. LevelFinish then locks the buttons
 * and opens the door. LoadNextLevel and ReloadLevel share b_loadScene, so only the first of them
 * to run saves and loads a scene.
 */
namespace DraleRa
{
    #region

    using System.Collections.Generic;
    using UnityEngine;

    #endregion

    public class LevelController53 : ILevelController
    {
        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public DataController dataController;

        [SerializeField]
        private List<Sprite> l_sprites = new List<Sprite>();

        [SerializeField]
        private List<Level53ButtonInfo> l_buttons = new List<Level53ButtonInfo>();

        [SerializeField]
        private List<Level53ButtonInfo> l_winButtons = new List<Level53ButtonInfo>();

        [SerializeField]
        private int m_winImageCountFromSprites;

        private Level53ButtonInfo m_level53ButtonInfo;

        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            // TrueForAll is also true for an empty l_winButtons. The finish runs 0.5 s later,
            // called by name through Invoke.
            if (this.l_winButtons.TrueForAll(_ => _.canWin))
            {
                this.Invoke("LevelFinish", .5f);
            }
        }

        public override void LevelFinish()
        {
            // Turning off each button's collider and back sprite ends play on the puzzle before
            // the door opens.
            this.l_buttons.ForEach(
                p =>
                    {
                        p.GetComponent<BoxCollider2D>().enabled = false;
                        p.m_spriteBack.enabled = false;
                    });

            this.doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (!this.b_loadScene)
            {
                // Setting b_loadScene first makes later calls to this method or to ReloadLevel do
                // nothing, so only one scene load starts.
                this.b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(this.levelInfoGame.currentNameScene, this.GetComponent<GameController>().m_timeOnLevel);

                this.doorController.doorCollider.enabled = false;
                if (Object.FindObjectOfType<LevelManager>())
                {
                    Object.FindObjectOfType<LevelManager>().CompleteLevel();
                }

                this.dataController.Save();
                SavePrefs.ExitTime = string.Empty;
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
                this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + this.levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            // Only a tapped button gets hidden. Clearing the reference makes a repeat call do
            // nothing until the next tap.
            if (this.m_level53ButtonInfo != null)
            {
                obj.GetComponent<SpriteRenderer>().enabled = false;
                this.m_level53ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            // The field is overwritten on every tap. If the object has no Level53ButtonInfo, the
            // tap is ignored and ResetObject will do nothing.
            this.m_level53ButtonInfo = obj.GetComponent<Level53ButtonInfo>();

            if (this.m_level53ButtonInfo != null)
            {
                obj.GetComponent<SpriteRenderer>().enabled = true;

                // count is the index of the next sprite to show. A non-win button skips the
                // winning image: with m_winImageCountFromSprites 2 and count 2, it shows sprite 3
                // and count ends at 4.
                if (!this.m_level53ButtonInfo.isWinButton
                    && this.m_level53ButtonInfo.count == this.m_winImageCountFromSprites)
                {
                    this.m_level53ButtonInfo.m_spriteBack.sprite =
                        this.l_sprites[this.m_level53ButtonInfo.count + 1];
                    this.m_level53ButtonInfo.count++;
                }
                else
                {
                    this.m_level53ButtonInfo.m_spriteBack.sprite =
                        this.l_sprites[this.m_level53ButtonInfo.count];
                }

                this.m_level53ButtonInfo.count++;

                // Past the last sprite, the cycle starts again from index 0.
                if (this.m_level53ButtonInfo.count >= this.l_sprites.Count)
                {
                    this.m_level53ButtonInfo.count = 0;
                }

                // count is already one past the sprite on screen, so count - 1 is the shown index.
                // A win button with count 2 shows sprite 2, becomes 3, and 3 - 1 matches index 2.
                if (this.m_level53ButtonInfo.isWinButton
                    && (this.m_level53ButtonInfo.count - 1) == this.m_winImageCountFromSprites)
                {
                    this.m_level53ButtonInfo.canWin = true;
                }
                else
                {
                    this.m_level53ButtonInfo.canWin = false;
                }

                this.LevelConditionToFinish();
            }
        }
    }
}
