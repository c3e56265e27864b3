/*
 * Runs the same code check as LevelController96, but the digits sit behind a CodePanel. Tapping
 * the object named "Button" switches off the scene colliders and opens the panel. "ExitCodeButton"
 * switches them back on and closes it. A correct code calls RightTap and then LevelFinish once,
 * and a wrong code of full length calls WronTap and clears the entry.
 */
using UnityEngine;

namespace DraleRa
{
	public class LevelController97: ILevelController
	{
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		public CodePanel codePanel;

		private bool b_loadScene;
		public Collider2D[] buttonsSprites;

		private bool canOpenDoor;
		private Level6ButtonInfo buttonInfo;

		public string correctCode = "21";
		public string firstNumber = "";
		public string currentCode = "";

		public override void LevelConditionToFinish ()
		{
			// canOpenDoor lets the success branch run only once per level start, and StartLevel
			// resets it.
			if (currentCode.Length >= correctCode.Length && currentCode == correctCode &&
				!canOpenDoor) {
				canOpenDoor = true;

				codePanel.RightTap ();
				LevelFinish ();
			}
			if (currentCode.Length == correctCode.Length && currentCode != correctCode) {
				if (SoundController.Instance != null) {
					SoundController.Instance.PlayMainSound (25);
				}
				codePanel.WronTap ();
				currentCode = "";
			}
		}

		public override void LevelFinish ()
		{
			// These are the same colliders that ExitCodeButton switches back on, so a finished
			// level leaves them off only until the panel is closed.
			for (int i = 0; i < buttonsSprites.Length; i++) {
				buttonsSprites [i].enabled = false;
			}
			doorController.OpenDoor ();
		}

		public override void LevelImplementation ()
		{
		}

		public override void LoadNextLevel ()
		{
			if (!b_loadScene) {
				b_loadScene = true;

				GoogleAnalyticsManager.LogLevelCompleted (levelInfoGame.currentNameScene, 
					GetComponent<GameController> ().m_timeOnLevel);

				doorController.doorCollider.enabled = false;

				if (FindObjectOfType<LevelManager> ()) {
					FindObjectOfType<LevelManager> ().CompleteLevel ();
				}

				dataController.Save ();
				SavePrefs.ExitTime = "";

				GetComponent<GameController> ().f_LoadNextSceneOrReload ("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void ReloadLevel ()
		{
			if (!b_loadScene) {
				b_loadScene = true;

				doorController.doorCollider.enabled = false;

				dataController.Save ();
				SavePrefs.ExitTime = "";

				GetComponent<GameController> ().f_LoadNextSceneOrReload ("Level" + levelInfoGame.currentNameScene);
			}
		}

		public override void ReloadLevelIfLose ()
		{
		}

		public override void ResetObject (GameObject obj)
		{
			if (buttonInfo != null) {
				buttonInfo.m_spriteRend.enabled = false;
				buttonInfo = null;
			}
		}

		public override void StartLevel ()
		{
			currentCode = "";

			canOpenDoor = false;
			b_loadScene = false;
		}

		public override void SwipeObject (GameObject obj)
		{
		}

		public override void TapObject (GameObject obj)
		{
			// The digit is read from the touch controller's questItem rather than from obj, while
			// the name checks below use obj.
			buttonInfo = touchController.questItem.GetComponent<Level6ButtonInfo> ();
			if (buttonInfo != null) {
				// Unlike LevelController96, this does not check the length of the entry, so
				// tapping firstNumber always starts a fresh entry with that digit.
				if (buttonInfo.num == firstNumber) {
					currentCode = "";
				}

				buttonInfo.m_spriteRend.enabled = true;

				currentCode += buttonInfo.num;

				LevelConditionToFinish ();
			}
			// The name checks run whether or not a digit was read, and they need an exact
			// GameObject name.
			if (obj.name == "Button") {
				for (int i = 0; i < buttonsSprites.Length; i++) {
					buttonsSprites [i].enabled = false;
				}
				codePanel.OpenCodePanel ();
			}
			if (obj.name == "ExitCodeButton") {
				for (int i = 0; i < buttonsSprites.Length; i++) {
					buttonsSprites [i].enabled = true;
				}
				codePanel.CloseCodePanel ();
			}
		}
	}
}
