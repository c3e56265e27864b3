/*
 * A tap-order puzzle in which the player must tap four buttons in the order Small, Big, Large,
 * Largest. Each tap runs LevelImplementation. A correct button advances count, and a wrong one
 * calls ResetLevel; the fourth tap goes through LevelConditionToFinish, which either opens the
 * door or resets progress. Colliders are disabled after every tap and re-enabled by ResetObject,
 * which moves the buttons to shuffled spawn points. LoadNextLevel and ReloadLevel share
 * b_loadScene so only one scene load starts.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController4 : ILevelController
    {

		public override void LevelConditionToFinish ()
		{
			if (firstTouchNice && secondTouchNice && thirdTouchNice && fourthTouchNice)
			{
				LevelFinish ();
				// This flag stops ResetObject from showing the buttons again once the puzzle is
				// solved.
				canOpenDoor = true;
			}
			else
			{
				ResetLevel ();
			}
		}

		public override void LevelFinish ()
		{
			m_tutorial.f_EndTutorial();
			for (int i = 0; i < buttonsSprites.Count; i++) {
				buttonsSprites [i].DOFade (0f, 1.7f);
				buttonsSprites [i].GetComponent<BoxCollider2D> ().enabled = false;
			}
			doorController.OpenDoor ();
		}

		public override void LevelImplementation ()
		{
			// For example, taps Small, Big and Large take count from 0 to 3. At case 3 count is
			// not incremented, and a wrong fourth tap leaves fourthTouchNice false, so
			// LevelConditionToFinish resets.
			switch (count) {
			case 0:
				if (touchController.questItem.GetComponent<Level4ButtonsInfo> ().nameButton == smallButtonName) {
					firstTouchNice = true;
					++count;
				} else {
					ResetLevel ();
				}
				break;
			case 1:
				if (touchController.questItem.GetComponent<Level4ButtonsInfo> ().nameButton == bigButtonName) {
					secondTouchNice = true;
					++count;
				} else {
					ResetLevel ();
				}
				break;
			case 2:
				if (touchController.questItem.GetComponent<Level4ButtonsInfo> ().nameButton == largeButtonName) {
					thirdTouchNice = true;
					++count;
				} else {
					ResetLevel ();
				}
				break;
			case 3:
				if (touchController.questItem.GetComponent<Level4ButtonsInfo> ().nameButton == largestButtonName) {
					fourthTouchNice = true;
				}
				LevelConditionToFinish ();
				break;
			}
		}

		public override void LoadNextLevel ()
		{
			// The guard makes repeated calls, from either this method or ReloadLevel, do nothing
			// after the first.
			if (!b_loadScene)
			{
				b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if (FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save ();
				SavePrefs.ExitTime = string.Empty;
				// The scene name is "Level" joined with currentNameScene + 1, while ReloadLevel
				// uses currentNameScene unchanged.
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void ReloadLevel ()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				dataController.Save ();
				SavePrefs.ExitTime = string.Empty;
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
			}
		}

		public override void ReloadLevelIfLose ()
		{
			ShowAdvertise ();
		}

		public override void ResetObject (GameObject obj)
		{
			if (!canOpenDoor) {
				for (int i = 0; i < buttonsSprites.Count; i++) {
					// When a fade completes, the buttons are placed at the current point order,
					// which is then reshuffled, and they fade back in with colliders enabled.
					buttonsSprites [i].DOFade (0f, 0.4f).OnComplete (() =>{
						SetPostionButtons ();
						for (int j = 0; j < buttonsSprites.Count; j++) {
							buttonsSprites [j].DOFade (1f, 0.4f);
							buttonsSprites [j].GetComponent<BoxCollider2D> ().enabled = true;
						}
					});
				}
			}
		}

		public override void StartLevel ()
		{
			canOpenDoor = false;
			ResetLevel ();
			SortList (pointsToAppearList);
			SetPostionButtons ();
		}

		public override void TapObject (GameObject obj)
		{
			m_tutorial.f_EndTutorial();
			LevelImplementation ();
			// Disabling every collider blocks further taps until ResetObject re-enables them.
			buttonsSprites.ForEach (delegate(SpriteRenderer s) {
				s.GetComponent<BoxCollider2D>().enabled = false;
			});
		}

		public override void SwipeObject (GameObject obj)
		{
		}
		#region Extras
		/// <summary>
		/// Shuffles in place by removing each element in turn and reinserting it at a random index
		/// of the shortened list. An empty list is left unchanged.
		/// </summary>
		private void SortList<T>(List<T> list)
		{
			System.Random rnd = new System.Random ();  
			for (int i = 0; i < list.Count; i++) {
				T temp = list [i];
				list.RemoveAt (i);
				list.Insert(rnd.Next(list.Count), temp); 
			}
		}

		private void SetPostionButtons()
		{
			// pointsToAppearList must hold at least as many entries as buttonTransform, or
			// indexing fails.
			for (int i = 0; i < buttonTransform.Count; i++) {
				buttonTransform [i].position = pointsToAppearList [i].position;
			}
			// Reshuffling after placement means the next call lays the buttons out in a new order.
			SortList (pointsToAppearList);
		}

		private void ResetLevel()
		{
			count = 0;
			firstTouchNice = false;
			secondTouchNice = false;
			thirdTouchNice = false;
			fourthTouchNice = false;
		}
		#endregion

		#region Variables
		public List <SpriteRenderer> buttonsSprites = new List<SpriteRenderer>();
		public List <Transform> buttonTransform = new List<Transform>();
		public List<Transform> pointsToAppearList = new List<Transform>();
		public TouchController touchController;
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public int count;
		[SerializeField] private ITutorialInterface m_tutorial;

		/// <summary>
		/// These are compared with the nameButton of the tapped item's Level4ButtonsInfo.
		/// </summary>
		private string smallButtonName = "Small";
		private string bigButtonName = "Big";
		private string largeButtonName = "Large";
		private string largestButtonName = "Largest";
		private bool firstTouchNice;
		private bool secondTouchNice;
		private bool thirdTouchNice;
		private bool fourthTouchNice;
		private bool canOpenDoor;
		private bool b_loadScene;
		public DataController dataController;
		#endregion
    }
}
