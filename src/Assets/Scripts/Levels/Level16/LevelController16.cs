/*
 * Checks that three collision flags are set in order and opens the door once all three hold,
 * fading the string sprites at the same time. LevelImplementation clears every flag whenever a
 * later flag is set before an earlier one. LevelConditionToFinish clears them too whenever the
 * full set is missing, so a wrong order or a partial set starts the sequence over.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class LevelController16 : ILevelController
    {
        public List<SpriteRenderer> stringSpriteList = new List<SpriteRenderer>();

		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

        public DataController dataController;

        [HideInInspector]
        public bool firstCollide;
        [HideInInspector]
        public bool secondCollide;
        [HideInInspector]
        public bool thirdCollide;

        /// <summary>
        /// Set by LevelFinish; it stops LevelImplementation from playing its sound once the level
        /// is done.
        /// </summary>
        private bool levelFinish;

		private bool b_loadScene;
        public override void LevelConditionToFinish()
        {
            // Any check with fewer than three flags resets all of them, so a partial sequence does
            // not carry over to the next attempt.
            if (firstCollide && secondCollide && thirdCollide)
            {
                LevelFinish();
            }
            else
            {
                ResetColliders();
            }
        }

        public override void LevelFinish()
        {
            levelFinish = true;
            // Sprites fade over 1.5 s while the door opens at the same moment.
            stringSpriteList.ForEach(p => p.DOFade(0f, 1.5f));
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // For example, a second collision before the first clears everything. So does first
            // followed by third, because third is then set while second is still false.
            if (secondCollide && !firstCollide)
            {
                ResetColliders();
            }
            if (thirdCollide)
            {
                if (!firstCollide || !secondCollide)
                {
                    ResetColliders();
                }
            }
            // The sound plays on every call until the level finishes, even when the flags were
            // just reset.
            if(!levelFinish && SoundController.Instance != null){
                SoundController.Instance.PlayOtherSound(14);
            }
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
			{
                b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>()) FindObjectOfType<LevelManager>().CompleteLevel();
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
            
        }

        public override void StartLevel()
        {
            ResetColliders();
        }

        public override void SwipeObject(GameObject obj)
        {
            
        }

        public override void TapObject(GameObject obj)
        {
            
        }

        private void ResetColliders()
        {
            firstCollide = false;
            secondCollide = false;
            thirdCollide = false;
        }
    }
}
