/*
 * Runs a level in which swiping on a rock pushes it one way horizontally. SwipeObject reduces any
 * swipe direction to plain Left or Right. LevelFinish turns off the listed colliders and opens the
 * door, but this class never calls LevelFinish itself. LoadNextLevel and ReloadLevel share the
 * b_loadScene flag, so at most one of them loads a scene until StartLevel clears the flag again.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController63 : ILevelController
	{
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        [SerializeField] private List<Collider2D> l_collidersOff = new List<Collider2D>();
        #region Override Methods

        public override void LevelConditionToFinish()
		{
			
		}

		public override void LevelFinish()
		{
            l_collidersOff.ForEach(p => p.enabled = false);
            doorController.OpenDoor();
        }

		public override void LevelImplementation()
		{
			
		}
		/// <summary>
		/// Set by LoadNextLevel or ReloadLevel and cleared only in StartLevel. While it is set,
		/// further calls to either method do nothing.
		/// </summary>
		private bool b_loadScene;
		public override void LoadNextLevel()
		{
			if (!b_loadScene) 
			{
				b_loadScene = true;
				// The completion is logged with the time from GameController before the door
				// collider is turned off and progress is saved.
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if (FindObjectOfType<LevelManager>()) 
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// If currentNameScene is the number 63, this requests "Level64". ReloadLevel
				// passes the unchanged value to reload the same scene.
				GetComponent<GameController>().f_LoadNextSceneOrReload ("Level" + (levelInfoGame.currentNameScene+1));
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
				GetComponent<GameController>().f_LoadNextSceneOrReload ("Level" + (levelInfoGame.currentNameScene));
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
            Level63BigRock level63BigRock = obj.GetComponent<Level63BigRock>();
            if(level63BigRock != null)
            {
                // Left, LeftDown and LeftUp all move the rock Left, and the Right family moves it
                // Right. Any other direction, or an object without Level63BigRock, leaves
                // everything unchanged.
                if(touchController.Direction == SwipeDirection.Left || touchController.Direction == SwipeDirection.LeftDown || touchController.Direction == SwipeDirection.LeftUp)
                {
                    level63BigRock.f_MoveRock(SwipeDirection.Left);
                }
                else if(touchController.Direction == SwipeDirection.Right || touchController.Direction == SwipeDirection.RightDown || touchController.Direction == SwipeDirection.RightUp)
                {
                    level63BigRock.f_MoveRock(SwipeDirection.Right);
                }
            }
		}

		public override void TapObject(GameObject obj)
		{
			
		}

        #endregion
    }
}
