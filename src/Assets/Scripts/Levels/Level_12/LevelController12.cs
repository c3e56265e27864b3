/*
 * Runs a keypad level where each tap appends the tapped button's digit to currentCode and checks
 * the result. A match with correctCode disables the buttons and opens the door, and a wrong
 * seven-digit entry is cleared. Scene loads save data first and happen at most once per instance.
 */
namespace DraleRa
{
	using DG.Tweening;
	using UnityEngine;
	using UnityEngine.SceneManagement;

	public class LevelController12 : ILevelController
	{
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;

		private bool canOpenDoor;
		public string correctCode = "9512357";
		public string firstNumber = string.Empty;
		public string currentCode = string.Empty;
		public Collider2D[] buttonsSprites;

		private bool b_loadScene;

		public override void LevelConditionToFinish()
		{
			if(currentCode.Length >= 7 && currentCode == correctCode)
			{
				canOpenDoor = true;
				LevelFinish();
			}

			// A wrong seven-character entry starts over from empty.
			if(currentCode.Length == 7 && currentCode != correctCode)
			{
				currentCode = string.Empty;
			}
		}

		public override void LevelFinish()
		{
			for(int i = 0; i < buttonsSprites.Length; i++)
			{
				buttonsSprites[i].enabled = false;
			}
			doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{

		}

		public override void LoadNextLevel()
		{
			// The flag is shared with ReloadLevel, so only the first load request of either kind
			// runs.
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
			// Hide the highlight on the current quest item that TapObject showed.
			touchController.questItem.GetComponent<SpriteRenderer>().enabled = false;
		}

		public override void StartLevel()
		{
			// Each level start begins with an empty entry.
			currentCode = string.Empty;
		}

		public override void TapObject(GameObject obj)
		{
			// Tapping the button whose digit equals firstNumber restarts entry, so that digit
			// becomes the first of a fresh code; with firstNumber "9", pressing 9 after "12"
			// leaves "9".
			if (touchController.questItem.GetComponent<Level6ButtonInfo>().num == firstNumber)
			{
				currentCode = string.Empty;
			}
			touchController.questItem.GetComponent<SpriteRenderer>().enabled = true;
			currentCode += touchController.questItem.GetComponent<Level6ButtonInfo>().num;

			LevelConditionToFinish();
		}

		public override void SwipeObject(GameObject obj)
		{

		}
	}
}
