/*
 * Runs a timed puzzle level around ST_PuzzleDisplay: StartLevel brings the quest panel to the
 * origin, then a 3-2-1 countdown reveals the tiles and lets them move. The win and game-over paths
 * both disable tile colliders, play a sound, show text in the countdown label and slide the panel
 * up. A win then opens the door; a loss saves and reloads this level. GameController.repeatLevel
 * carries across reloads whether the panel arrives with a tween or at once.
 */
namespace DraleRa
{

	using DG.Tweening;
	using System.Collections;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;

	public class LevelController104 : ILevelController
	{
		public Transform    questPanel;

		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		public GameController gameController;

		[SerializeField]
		private ST_PuzzleDisplay	puzzleDisplay;
		[SerializeField]
		private GameObject		countPanelUI;
		[SerializeField]
		private Text			countTextUI;
		private bool			b_loadScene;

		public override void LevelConditionToFinish()
		{

		}

		public override void LevelFinish()
		{
			StartCoroutine("EnumFinish");
		}

		public override void LevelImplementation()
		{

		}

		public override void LoadNextLevel()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;

				GameController.repeatLevel = false;

				// CompleteLevel has to run here, before the same LevelManager object is destroyed
				// below.
				if (FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// Instead of loading a next level, this path sets finish flags, removes the
				// manager objects and loads the Menu scene.
				SavePrefs.IsFinish100Levels = 1;
				GameController.repeatLevel = false;

				if (FindObjectOfType<LevelManager>())
				{
					Destroy(FindObjectOfType<LevelManager>().gameObject);
				}

				if (FindObjectOfType<AchievementManager>())
				{
					Destroy(FindObjectOfType<AchievementManager>().gameObject);
				}
				MenuController.isShowWinOnStart = true;

				GetComponent<GameController>().f_LoadNextSceneOrReload("Menu");
			}
		}

		public override void ReloadLevel()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				doorController.doorCollider.enabled = false;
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
			// ReloadLevel sets this to true, so a manual retry skips the 1.8 s panel tween; the
			// game-over path sets it to false.
			if (GameController.repeatLevel)
			{
				questPanel.transform.position = Vector3.zero;
				CountBeforeStart();
			}
			else
			{
				questPanel.DOMove(new Vector3(0, 0, 0), 1.8f).OnComplete(delegate ()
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

		private IEnumerator EnumCountBeforeStart()
		{
			countPanelUI.SetActive(true);
			countTextUI.text = "3";
			// Each digit shrinks to zero during its 1.5 s wait, so the scale is set back to one
			// before the next digit.
			countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
			yield return new WaitForSeconds(1.5f);
			countTextUI.text = "2";
			countTextUI.transform.localScale = Vector3.one;
			countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
			yield return new WaitForSeconds(1.5f);
			countTextUI.text = "1";
			countTextUI.transform.localScale = Vector3.one;
			countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
			yield return new WaitForSeconds(1.5f);
			// Tiles stay hidden until the countdown ends; enabling them together with canMove
			// starts play.
			puzzleDisplay.allPuzzleTile.ForEach(delegate (Renderer p)
			{
				p.enabled = true;
			});
			puzzleDisplay.whitePart.enabled = false;
			gameController.endCountBeforeStart = true;
			puzzleDisplay.canMove = true;
			yield break;
		}

		private IEnumerator EnumFinish()
		{
			puzzleDisplay.allPuzzleTile.ForEach(delegate (Renderer p)
			{
				if (p.GetComponent<MeshCollider>())
				{
					p.GetComponent<MeshCollider>().enabled = false;
				}
			});
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayMainSound(GameSound.Win);
			}
			gameController.isWin = true;
			TranslateTexts.YouWinText(countTextUI);
			// The countdown left the label at zero scale, so it is restored before the win text
			// can be seen.
			countTextUI.transform.localScale = Vector3.one;
			yield return new WaitForSeconds(1);
			countTextUI.rectTransform.DOScale(Vector3.zero, 1);
			yield return new WaitForSeconds(1);
			questPanel.DOMove(new Vector3(0, 9.25f, 2), 1).OnComplete(delegate ()
			{
				doorController.OpenDoor();
			});
			yield break;
		}

		public override void GameOver()
		{
			// Stopping first makes a repeated call restart the sequence instead of running two
			// copies.
			StopCoroutine("EnumGameOver");
			StartCoroutine("EnumGameOver");
		}

		private IEnumerator EnumGameOver()
		{
			puzzleDisplay.allPuzzleTile.ForEach(delegate (Renderer p)
			{
				if (p.GetComponent<MeshCollider>())
				{
					p.GetComponent<MeshCollider>().enabled = false;
				}
			});
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayMainSound(GameSound.Lose);
			}
			TranslateTexts.GameOverText(countTextUI);
			countTextUI.transform.localScale = Vector3.one;
			yield return new WaitForSeconds(2);
			countTextUI.rectTransform.DOScale(Vector3.zero, 1);
			yield return new WaitForSeconds(1);
			questPanel.DOMove(new Vector3(0, 9.25f, 0), 0.5f).OnComplete(delegate ()
			{
				// Runs only once the panel has moved away. Clearing repeatLevel makes the reloaded
				// level tween the panel in again.
				GameController.repeatLevel = false;
				dataController.Save();
				// The GameController time is stored in prefs before the same level is reloaded
				// asynchronously.
				SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
				SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
			});
			yield break;
		}

	}
}
