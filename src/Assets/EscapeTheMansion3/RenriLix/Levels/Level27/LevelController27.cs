/*
 * Runs a two-reel sprite level that is won by pressing a button while both reels show the winning
 * sprite. StartLevel schedules LevelImplementation to run once a second, and each run draws a
 * random sprite for the left and right renderers. Every fifteenth run forces both reels to the
 * winning index. Tapping the button presses it down and checks the current indices. A match
 * disables the button, stops the repeating draws and opens the door.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class LevelController27 : ILevelController
	{
		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		public SpriteRenderer leftSprite;

		public SpriteRenderer rightSprite;

		public int numOfSpriteToWin;

		public List<Sprite> spriteList = new List<Sprite>();

		private int rand1;

		private int rand2;

		public int count;

		/// <summary>
		/// Number of draws after which both reels are forced to win, so a win shows at least once
		/// every fifteen seconds.
		/// </summary>
		private int countToWin = 15;

		private bool b_loadScene = false;

		public Transform button;

		public override void LevelConditionToFinish()
		{
			// Checks the indices drawn on the last tick, which are the sprites on screen; a random
			// draw that happens to match wins as well.
			if (this.rand1 == this.numOfSpriteToWin && this.rand2 == this.numOfSpriteToWin)
			{
				this.LevelFinish();
			}
		}

		public override void LevelFinish()
		{
			this.button.GetComponent<BoxCollider2D>().enabled = false;
			// Stops the repeating LevelImplementation so the winning sprites stay on screen.
			base.CancelInvoke();
			this.doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{
			this.count++;
			// The integer overload excludes its upper bound, so each index falls in 0 to
			// spriteList.Count - 1.
			this.rand1 = UnityEngine.Random.Range(0, this.spriteList.Count);
			this.rand2 = UnityEngine.Random.Range(0, this.spriteList.Count);
			// Example: on the fifteenth tick count reaches 15, both indices become
			// numOfSpriteToWin and count restarts at 0, so the next forced win comes on tick 30.
			if (this.count == this.countToWin)
			{
				this.rand1 = this.numOfSpriteToWin;
				this.rand2 = this.numOfSpriteToWin;
				this.count = 0;
			}
			this.leftSprite.sprite = this.spriteList[this.rand1];
			this.rightSprite.sprite = this.spriteList[this.rand2];
		}

		public override void LoadNextLevel()
		{
			// The flag makes a second call do nothing, so the completion is logged and the scene
			// load starts only once.
			if (!this.b_loadScene)
			{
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
			// Checks the touch controller's current quest item rather than obj, and raises the
			// button back to its resting height of -2.1.
			if (this.touchController.questItem.name == "Button")
			{
				this.button.DOMoveY(-2.1f, 0.1f, false);
			}
		}

		public override void StartLevel()
		{
			base.InvokeRepeating("LevelImplementation", 1f, 1f);
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
			if (this.touchController.questItem.name == "Button")
			{
				// Lowers the button to -2.3 as the pressed pose before checking for a win.
				this.button.DOMoveY(-2.3f, 0.1f, false);
				this.LevelConditionToFinish();
			}
		}
	}
}
