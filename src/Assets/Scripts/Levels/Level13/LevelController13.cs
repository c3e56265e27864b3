/*
 * Runs a level that is won by pulling two doors apart. The win check finishes the level when both
 * doors are past fixed local x limits; otherwise it tweens them back to their start x. Finishing
 * locks the doors open and opens the exit door. Loading the next level and reloading both save
 * data, clear the exit time and load a scene named from the current scene number. They share one
 * flag, so only the first of these calls acts.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
	public class LevelController13 : ILevelController
	{
		public Transform leftDoor;
		public Transform rightDoor;

		public Vector3 startPosLeftDoor;
		public Vector3 startPosRightDoor;

		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		public bool levelFinishBool;

		private bool b_loadScene;

		public override void LevelConditionToFinish()
		{
			// Limits are on local x: left at -2.9 with right at 2.6 finishes, but left at -2.7
			// does not.
			if (leftDoor.localPosition.x < -2.8f && rightDoor.localPosition.x > 2.5f)
			{
				LevelFinish();
			}
			else
			{
				// After finishing, the snap-back is skipped so a later check leaves the opened
				// doors in place.
				if (!levelFinishBool)
				{
					leftDoor.DOMoveX(startPosLeftDoor.x, 1f);
					rightDoor.DOMoveX(startPosRightDoor.x, 1f);
				}
			}
		}

		public override void LevelFinish()
		{
			levelFinishBool = true;
			leftDoor.GetComponent<BoxCollider2D>().enabled = false;
			rightDoor.GetComponent<BoxCollider2D>().enabled = false;
			leftDoor.transform.DOLocalMoveX(-3.1f, .7f);
			rightDoor.transform.DOLocalMoveX(2.95f, .7f);
			doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{
		}

		public override void LoadNextLevel()
		{
			if (!b_loadScene)
			{
				// Set before loading so that any repeat call to either method does nothing.
				b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if (FindObjectOfType<LevelManager>()) FindObjectOfType<LevelManager>().CompleteLevel();
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// The next scene is the current number plus one, so 13 gives "Level14".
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
				// Reuses the current number, so scene 13 reloads "Level13".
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
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
		}
	}
}
