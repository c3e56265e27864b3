/*
 * Runs a tile puzzle level. StartLevel brings the quest panel to the origin and then starts a
 * three-step countdown; only after it are the tiles enabled and the puzzle allowed to move.
 * LevelFinish and GameOver both turn off the tiles' mesh colliders, play a sound, show a message
 * on the countdown text and slide the panel up. After that, a win opens the door and a loss saves
 * and reloads this scene. LoadNextLevel and ReloadLevel share the b_loadScene guard, so only the
 * first of them called in a scene load changes scenes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace DraleRa
{
	public class LevelController14 : ILevelController
	{
		public Transform questPanel;

		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

        public GameController gameController;

        [SerializeField] private ST_PuzzleDisplay puzzleDisplay;

        [SerializeField] private GameObject countPanelUI;

        [SerializeField] private Text countTextUI;

		/// <summary>
		/// Set by the first call to LoadNextLevel or ReloadLevel and never cleared here, so any
		/// later call in the same scene does nothing.
		/// </summary>
		private bool b_loadScene;

		public override void LevelConditionToFinish()
		{
		}

		public override void LevelFinish()
		{
			StartCoroutine("EnumFinish");
		}

        /// <summary>
        /// Each number is shown, shrunk to zero scale over 1.5 s and then replaced, so the
        /// countdown lasts 4.5 s in all.
        /// </summary>
        IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);
            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);
            countTextUI.text = "2";
            // The previous tween left the text at zero scale, so it must be reset before the next
            // number can be seen.
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);
            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);
            // The ForEach enables every tile first, so whitePart, if assigned, must be disabled
            // after it and ends up the only tile left off.
            puzzleDisplay.allPuzzleTile.ForEach(p => p.enabled = true);
            if(puzzleDisplay.whitePart != null){
                puzzleDisplay.whitePart.enabled = false;
            }
            gameController.endCountBeforeStart = true;
            puzzleDisplay.canMove = true;
            yield return null;
        }

        IEnumerator EnumFinish()
        {
            // Tiles without a MeshCollider are skipped, and the rest lose theirs before the win is
            // announced.
            puzzleDisplay.allPuzzleTile.ForEach(p => {
                if(p.GetComponent<MeshCollider>()){
                    p.GetComponent<MeshCollider>().enabled = false;
                }
            });
            if(SoundController.Instance != null){
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }
            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            // The message stays at full size for 1 s and shrinks for 1 s, then the panel moves for
            // 1 s. The door opens only when that move completes, about 3 s after LevelFinish.
            yield return new WaitForSeconds(1f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);
            questPanel.DOMove(new Vector3(0f, 9.25f, 2f), 1f).OnComplete(() => 
            {
                doorController.OpenDoor(); 
            });
        }

        public override void GameOver()
        {
            // Stopping by name first means a repeated GameOver restarts the sequence rather than
            // running two copies at once.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        IEnumerator EnumGameOver()
        {
            puzzleDisplay.allPuzzleTile.ForEach(p => {
                if(p.GetComponent<MeshCollider>()){
                    p.GetComponent<MeshCollider>().enabled = false;
                }
            });
            if(SoundController.Instance != null){
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }
            TranslateTexts.GameOverText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);
            // Only after the half-second panel move does it clear repeatLevel, save, store the
            // time in SavePrefs.CurrentTimeBeforeUse and load the same level's scene again.
            questPanel.DOMove(new Vector3(0f, 9.25f, 0f), .5f).OnComplete(() =>
            {
                GameController.repeatLevel = false;
                dataController.Save();
                SavePrefs.CurrentTimeBeforeUse = this.GetComponent<GameController>().SetTime;
                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            });
        }

		public override void LevelImplementation()
		{
		}

		public override void LoadNextLevel()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				// Logs completion, disables the door collider, marks the level complete if a
				// LevelManager exists, saves, clears ExitTime and asks the GameController to load
				// the scene named for currentNameScene plus one.
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				GameController.repeatLevel = false;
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
				// Setting repeatLevel makes StartLevel in the reloaded scene snap the panel into
				// place instead of sliding it in.
				GameController.repeatLevel = true;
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
			// On a repeat the panel is placed at once and the countdown starts immediately.
			// Otherwise the countdown waits for a 1.5 s slide to the origin.
			if (GameController.repeatLevel)
			{
				questPanel.position = Vector3.zero;
				CountBeforeStart();
			}
			else
			{
				questPanel.DOMove(new Vector3(0f, 0f, 0f), 1.5f).OnComplete(() => 
				{
					CountBeforeStart(); 
				});
			}
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
		}

		private void CountBeforeStart()
        {
			StartCoroutine("EnumCountBeforeStart");
		}

	}
}
