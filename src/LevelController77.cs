/*
 * Runs a code-entry level: each tap on a Level6ButtonInfo button shows its sprite and appends its
 * num to currentCode, and LevelConditionToFinish then opens the door on a match or clears the
 * entry once a wrong code reaches correctCode's length. LoadNextLevel and ReloadLevel share
 * b_loadScene, so only the first call runs until StartLevel clears it.
 */
using UnityEngine;

namespace DraleRa
{
    public class LevelController77 : ILevelController
    {
		[SerializeField]
		private string correctCode = "21";
        [SerializeField]
		private string firstNumber = string.Empty;
        [SerializeField]
		private string currentCode = string.Empty;

		[SerializeField]
		private Collider2D[] buttonsSprites;

		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		private bool b_loadScene;
		private bool canOpenDoor;
		private Level6ButtonInfo m_level6ButtonInfo;

		public override void LevelConditionToFinish() {
			if(currentCode.Length >= correctCode.Length && currentCode == correctCode) {
				canOpenDoor = true;
				LevelFinish();
			}

			// Example with correctCode "21" and one-character nums: taps 1 then 2 give "12", full
			// length but wrong, so the main sound plays and entry restarts; taps 2 then 1 match.
			if(currentCode.Length == correctCode.Length && currentCode != correctCode) {
				if(SoundController.Instance != null) {
					SoundController.Instance.PlayMainSound(25);
				}
				currentCode = string.Empty;
			}
		}

		public override void LevelFinish() {
			for(int i=0; i<buttonsSprites.Length; i++) {
				buttonsSprites[i].enabled = false;
			}
			doorController.OpenDoor();
		}

		public override void LevelImplementation() { }
		public override void LoadNextLevel() {
			if (!b_loadScene) {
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

		public override void ReloadLevel() {
			if (!b_loadScene) {
				b_loadScene = true;
				doorController.doorCollider.enabled = false;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);	
			}
		}

		public override void ReloadLevelIfLose() { }
		/// <summary>
		/// Hides only the most recently tapped button's sprite and forgets it; sprites shown by
		/// earlier taps stay on.
		/// </summary>
		public override void ResetObject(GameObject obj) {
			if(m_level6ButtonInfo != null) {
				m_level6ButtonInfo.m_spriteRend.enabled = false;
				m_level6ButtonInfo = null;
			}
		}
		public override void StartLevel() {
			currentCode = string.Empty;
			b_loadScene = false;
		}
		public override void SwipeObject(GameObject obj) { }
		public override void TapObject(GameObject obj) {
			m_level6ButtonInfo = obj.GetComponent<Level6ButtonInfo>();
			if(m_level6ButtonInfo != null) {
				// Tapping the button whose num equals firstNumber discards the partial entry
				// first, so the code restarts from that button.
				if(m_level6ButtonInfo.num == firstNumber) {
					currentCode = string.Empty;
				}

				m_level6ButtonInfo.m_spriteRend.enabled = true;
				currentCode += m_level6ButtonInfo.num;
				LevelConditionToFinish();
			}
		}
	}
}
