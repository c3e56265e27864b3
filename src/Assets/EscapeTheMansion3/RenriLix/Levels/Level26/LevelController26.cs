/*
 * Runs a code-entry puzzle while rotateObject spins continuously. Tapping an item with a
 * Level26ButtonInfo slides it toward its end position and appends its num to currentCode. Once the
 * entry reaches correctCode's length it is judged: a match slides all buttons out, fades away the
 * separate button object and opens the door. A mismatch clears the entry and, after a delay,
 * slides the buttons back to their start positions. Level loading and reloading share one flag, so
 * only the first such call runs.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class LevelController26 : ILevelController
	{
		public Transform rotateObject;

		public float rotateSpeed = 4f;

		public List<Level26ButtonInfo> buttons = new List<Level26ButtonInfo>();

		public List<SpriteRenderer> showButtonsNumList = new List<SpriteRenderer>();

		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		public GameObject button;

		private bool canOpenDoor = false;

		private Level26ButtonInfo objInfo;

		private bool b_loadScene = false;

		public string correctCode = "123456789";

		public string currentCode = string.Empty;

		private void Update()
		{
			// Turns about Z at rotateSpeed degrees per second, independent of frame rate; at 4 and
			// 60 fps each frame adds about 0.067 degrees.
			this.rotateObject.Rotate(new Vector3(0f, 0f, this.rotateSpeed * Time.deltaTime));
		}

		public override void LevelConditionToFinish()
		{
			if (this.currentCode.Length >= this.correctCode.Length && this.currentCode == this.correctCode)
			{
				this.canOpenDoor = true;
				this.LevelFinish();
			}
			// canOpenDoor stops a solved puzzle from being reset, and a wrong entry is only judged
			// when complete, e.g. after nine one-digit taps against "123456789".
			if (!this.canOpenDoor && this.currentCode.Length >= this.correctCode.Length && this.currentCode != this.correctCode)
			{
				this.currentCode = string.Empty;
				// Stopping by name first restarts the 1.2-second delay instead of running two
				// overlapping resets.
				base.StopCoroutine("EnumBeforeRestartButtons");
				base.StartCoroutine("EnumBeforeRestartButtons");
			}
		}

		private IEnumerator EnumBeforeRestartButtons()
		{
			yield return new WaitForSeconds(1.2f);
			this.buttons.ForEach(delegate (Level26ButtonInfo p)
			{
				p.transform.DOLocalMove(new Vector3(p.startPos.x, p.startPos.y, 0f), 3f, false);
			});
		}

		public override void LevelFinish()
		{
			this.buttons.ForEach(delegate (Level26ButtonInfo p)
			{
				p.transform.DOLocalMove(new Vector3(p.endPos.x, p.endPos.y, 0f), 3f, false);
			});
			this.button.GetComponent<SpriteRenderer>().DOFade(0f, 1.8f).OnComplete(delegate
			{
				this.button.SetActive(false);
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
				// Set before any work so that later load or reload calls return immediately.
				this.b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(this.levelInfoGame.currentNameScene, base.GetComponent<GameController>().m_timeOnLevel);
				this.doorController.doorCollider.enabled = false;
				if (FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				this.dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				base.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (this.levelInfoGame.currentNameScene + 1));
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
				base.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + this.levelInfoGame.currentNameScene.ToString());
			}
		}

		public override void ReloadLevelIfLose()
		{
		}

		public override void ResetObject(GameObject obj)
		{
			this.objInfo = null;
			// Uses the touch controller's current quest item, not obj, so the number sprites hide
			// only when that item is named "Button".
			if (this.touchController.questItem.name == "Button")
			{
				this.showButtonsNumList.ForEach(delegate (SpriteRenderer p)
				{
					p.DOFade(0f, 0.1f);
				});
			}
		}

		public override void StartLevel()
		{
			this.currentCode = string.Empty;
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
			// Items without Level26ButtonInfo add nothing but still trigger the finish check
			// below.
			this.objInfo = this.touchController.questItem.GetComponent<Level26ButtonInfo>();
			if (this.objInfo != null)
			{
				this.touchController.questItem.transform.DOLocalMove(new Vector3(this.objInfo.endPos.x, this.objInfo.endPos.y, 0f), 3f, false);
				this.currentCode += this.objInfo.num;
			}
			// Runs after the append, so the tap that completes the entry is the one judged.
			this.LevelConditionToFinish();
			if (this.touchController.questItem.name == "Button")
			{
				this.showButtonsNumList.ForEach(delegate (SpriteRenderer p)
				{
					p.DOFade(1f, 0.1f);
				});
			}
		}
	}
}
