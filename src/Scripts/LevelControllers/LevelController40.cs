/*
 * Handles a level with a handle and a lamp. Tapping the handle toggles between a green state, in
 * which the lamp can be swiped down, and a yellow state, in which it cannot. TapObject stores the
 * tapped object as the handle, and LevelImplementation reads that object's renderer to choose the
 * state. LevelFinish forces the yellow state, lifts the lamp and opens the door. LoadNextLevel and
 * ReloadLevel share a flag, so only the first of them saves and loads a scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class LevelController40 : ILevelController
    {

		public override void LevelConditionToFinish ()
		{
		}

		public override void LevelFinish ()
		{
			// Lifts the lamp to local y 6, above the 4.12 that a swipe moves it to.
			lamp.DOLocalMoveY (6f, 0.6f);
			canMoveLamp = false;
			// Uses the handle stored by the last TapObject call.
			handle.GetComponent<SpriteRenderer> ().enabled = false;
			greenObjList.ForEach (delegate(SpriteRenderer p) {
				p.enabled = false;
			});
			yellowObjList.ForEach (delegate(SpriteRenderer p) {
				p.enabled = true;
			});
			handleCollider.enabled = false;
			doorController.OpenDoor ();
		}

		public override void LevelImplementation ()
		{
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayOtherSound (2);
			}
			// A disabled renderer reports isVisible as false, so each tap flips the state: a shown
			// handle is hidden and the yellow sprites appear, and a hidden handle is shown with
			// the green ones.
			if (handle.GetComponent<SpriteRenderer>().isVisible)
			{
				canMoveLamp = false;
				handle.GetComponent<SpriteRenderer> ().enabled = false;
				greenObjList.ForEach (delegate(SpriteRenderer p) {
					p.enabled = false;
				});
				yellowObjList.ForEach (delegate(SpriteRenderer p) {
					p.enabled = true;
				});
			}
			else
			{
				// Swiping the lamp is allowed only in the green state.
				canMoveLamp = true;
				handle.GetComponent<SpriteRenderer> ().enabled = true;
				greenObjList.ForEach (delegate(SpriteRenderer p) {
					p.enabled = true;
				});
				yellowObjList.ForEach (delegate(SpriteRenderer p) {
					p.enabled = false;
				});
			}
		}

		public override void LoadNextLevel ()
		{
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
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void ReloadLevel ()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				// Unlike LoadNextLevel, this logs nothing and does not call LevelManager.
				doorController.doorCollider.enabled = false;
				dataController.Save ();
				SavePrefs.ExitTime = string.Empty;
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
			}
		}

		public override void ReloadLevelIfLose ()
		{
		}

		public override void ResetObject (GameObject obj)
		{
		}

		public override void StartLevel ()
		{
			// The lamp starts locked until a tap turns on the green state.
			canMoveLamp = false;
		}

		public override void SwipeObject (GameObject obj)
		{
			if (obj != null && canMoveLamp) {
				// Accepts any swipe with a downward part: straight down, left-down or right-down.
				if (touchController.Direction == SwipeDirection.Down || touchController.Direction == SwipeDirection.LeftDown || touchController.Direction == SwipeDirection.RightDown) {
					// Moves whichever object was swiped, not the lamp field, to local y 4.12 over
					// 0.6 s.
					obj.transform.DOLocalMoveY (4.12f, 0.6f);
				}
			}
		}

		public override void TapObject (GameObject obj)
		{
			// Any tapped object becomes the handle before the state is toggled.
			handle = obj;
			LevelImplementation ();
		}
		#region Variables
		public List<SpriteRenderer> greenObjList = new List<SpriteRenderer>();
		public List<SpriteRenderer> yellowObjList = new List<SpriteRenderer>();
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public Transform lamp;
		public Collider2D handleCollider;
		private GameObject handle;
		private bool canMoveLamp;
		public DataController dataController;
		private bool b_loadScene;
		#endregion
    }
}
