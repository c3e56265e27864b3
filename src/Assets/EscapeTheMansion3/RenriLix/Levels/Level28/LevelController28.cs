/*
 * Runs a level with left and right buttons that rearrange two stacks of objects, won when both
 * stacks match a center reference by object name. Each tap on a side plays a sound and shuffles
 * that side's list into the slots in pointsList. Every fifth tap on a side instead lays out that
 * side's fixed finish order. After any change LevelConditionToFinish compares names. The level is
 * won only when left indices 0 to 2 and right indices 3 to 5 equal the center entries at the same
 * indices.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
	public class LevelController28 : ILevelController
	{
		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		[SerializeField]
		private Collider2D leftButton;

		[SerializeField]
		private Collider2D rightButton;

		public List<Transform> pointsList = new List<Transform>();

		public List<Transform> leftObjsList = new List<Transform>();

		public List<Transform> rightObjsList = new List<Transform>();

		public List<Transform> centerObjsList = new List<Transform>();

		public List<Transform> leftObjsFinishPosList = new List<Transform>();

		public List<Transform> rightObjsFinishPosList = new List<Transform>();

		/// <summary>
		/// Number of taps on one side that triggers the fixed finish order instead of a shuffle.
		/// </summary>
		private int staticIntCount = 5;

		private bool leftObjsBool = false;

		private bool rightObjsBool = false;

		private int leftCount;

		private int rightCount;

		private bool b_loadScene = false;

		public override void LevelConditionToFinish()
		{
			// Names are compared, not object identity. centerObjsList needs at least six entries
			// and rightObjsList at least six, or the indexer throws.
			if (this.leftObjsList[0].gameObject.name == this.centerObjsList[0].gameObject.name
				&& this.leftObjsList[1].gameObject.name == this.centerObjsList[1].gameObject.name
				&& this.leftObjsList[2].gameObject.name == this.centerObjsList[2].gameObject.name)
			{
				this.leftObjsBool = true;
			}
			else
			{
				this.leftObjsBool = false;
			}
			if (this.rightObjsList[3].gameObject.name == this.centerObjsList[3].gameObject.name
				&& this.rightObjsList[4].gameObject.name == this.centerObjsList[4].gameObject.name
				&& this.rightObjsList[5].gameObject.name == this.centerObjsList[5].gameObject.name)
			{
				this.rightObjsBool = true;
			}
			else
			{
				this.rightObjsBool = false;
			}
			if (this.leftObjsBool && this.rightObjsBool)
			{
				this.LevelFinish();
			}
		}

		public override void LevelFinish()
		{
			// Disabling both button colliders blocks further taps, so the solved layout stays in
			// place.
			this.leftButton.enabled = false;
			this.rightButton.enabled = false;
			this.doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{
		}

		public override void LoadNextLevel()
		{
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
		}

		/// <summary>
		/// Resets both tap counters so the first finish layout on each side comes on its fifth tap.
		/// </summary>
		public override void StartLevel()
		{
			this.leftCount = 0;
			this.rightCount = 0;
			this.leftObjsBool = false;
			this.rightObjsBool = false;
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
			if (obj.name == "ButtonLeft")
			{
				this.leftCount++;
				// Example: taps one to four on the left shuffle, the fifth resets leftCount to 0
				// and applies the finish order, and the sixth starts a new cycle.
				if (this.leftCount == this.staticIntCount)
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(1);
					}
					this.leftCount = 0;
					this.SortObjectstPosLeft();
				}
				else
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(1);
					}
					this.SortObjects(this.leftObjsList);
				}
			}
			else if (obj.name == "ButtonRight")
			{
				this.rightCount++;
				if (this.rightCount == this.staticIntCount)
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(1);
					}
					this.rightCount = 0;
					this.SortObjectstPosRight();
				}
				else
				{
					if (SoundController.Instance != null)
					{
						SoundController.Instance.PlayOtherSound(1);
					}
					this.SortObjects(this.rightObjsList);
				}
			}
		}

		private void SortList(List<Transform> A)
		{
			// A new System.Random is created on every call, seeded from the clock.
			System.Random random = new System.Random();
			// Each pass takes the element at i out and reinserts it at a random index of the
			// shortened list. An element may be visited again or skipped as others move.
			for (int i = 0; i < A.Count; i++)
			{
				Transform value = A[i];
				A.RemoveAt(i);
				A.Insert(random.Next(A.Count), value);
			}
		}

		private void SortObjects(List<Transform> list)
		{
			this.SortList(list);
			for (int i = 0; i < list.Count; i++)
			{
				// Slot i in pointsList receives list item i, so pointsList must have at least as
				// many entries as the list.
				list[i].localPosition = this.pointsList[i].localPosition;
				this.SetSortingLayer(list[i].localPosition.y, list[i].GetComponent<SpriteRenderer>());
			}
			this.LevelConditionToFinish();
		}

		private void SortObjectstPosLeft()
		{
			// Rebuilds the list from leftObjsFinishPosList so the order used by the name check is
			// the finish order, not only the on-screen positions.
			this.leftObjsList.Clear();
			for (int i = 0; i < this.leftObjsFinishPosList.Count; i++)
			{
				this.leftObjsList.Add(this.leftObjsFinishPosList[i]);
			}
			for (int i = 0; i < this.leftObjsList.Count; i++)
			{
				this.leftObjsList[i].localPosition = this.pointsList[i].localPosition;
				this.SetSortingLayer(this.leftObjsList[i].localPosition.y, this.leftObjsList[i].GetComponent<SpriteRenderer>());
			}
			this.LevelConditionToFinish();
		}

		private void SortObjectstPosRight()
		{
			this.rightObjsList.Clear();
			for (int i = 0; i < this.rightObjsFinishPosList.Count; i++)
			{
				this.rightObjsList.Add(this.rightObjsFinishPosList[i]);
			}
			for (int i = 0; i < this.rightObjsList.Count; i++)
			{
				this.rightObjsList[i].localPosition = this.pointsList[i].localPosition;
				this.SetSortingLayer(this.rightObjsList[i].localPosition.y, this.rightObjsList[i].GetComponent<SpriteRenderer>());
			}
			this.LevelConditionToFinish();
		}

		/// <summary>
		/// Maps the six slot heights to sorting orders 1 to 6, so a higher slot draws above a lower
		/// one. The floats are compared exactly, so a y that equals none of them leaves the order
		/// unchanged.
		/// </summary>
		private void SetSortingLayer(float yPos, SpriteRenderer sprite)
		{
			if (yPos == -3f)
			{
				sprite.sortingOrder = 1;
			}
			if (yPos == -2.7f)
			{
				sprite.sortingOrder = 2;
			}
			if (yPos == -2.4f)
			{
				sprite.sortingOrder = 3;
			}
			if (yPos == -2.1f)
			{
				sprite.sortingOrder = 4;
			}
			if (yPos == -1.8f)
			{
				sprite.sortingOrder = 5;
			}
			if (yPos == -1.5f)
			{
				sprite.sortingOrder = 6;
			}
		}
	}
}
