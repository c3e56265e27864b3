/*
 * Runs level 71 by passing each swipe to the touched object's Level71ObjectInfo, which updates
 * m_winCounter and calls back here to check completion. When the counter reaches the list length,
 * every object moves along its own required direction, colliders are disabled and the door opens.
 * Loading the next level or reloading is guarded by b_loadScene, so only the first call saves data
 * and starts a scene load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace DraleRa
{
	public class LevelController71 : ILevelController {

		#region Field
		public LevelInfoGame 		levelInfoGame;
		public DoorController 		doorController;
		public TouchController	 	touchController;
		public DataController		dataController;

		public List<Level71ObjectInfo> l_level71ObjectInfo = new List<Level71ObjectInfo>();
		/// <summary>
		/// Shared with Level71ObjectInfo, which increments it on each correct swipe and resets it
		/// to 0 on a wrong one.
		/// </summary>
		[HideInInspector] public int m_winCounter;

		/// <summary>
		/// Set by the first load or reload call and cleared in StartLevel, so repeated calls cannot
		/// start a second scene load.
		/// </summary>
		bool						b_loadScene;

		Level71ObjectInfo m_level71ObjectInfo;

		#endregion

		#region ILEVELCONTROLLER METHOD

		public override void		LevelConditionToFinish()
		{
			if(m_winCounter >= l_level71ObjectInfo.Count) {
				LevelFinish ();
			}
		}

		public override void		LevelFinish()
		{

			l_level71ObjectInfo.ForEach (delegate(Level71ObjectInfo p) {

				// Also used when the level ends normally: each object tweens to the point for its
				// own required direction.
				p.f_MoveObjectIfSkipLevel();
				p.GetComponent<BoxCollider2D>().enabled = false;

			});

			doorController.OpenDoor();
		}
	

		public override void		LevelImplementation()
		{
		}

		public override void		LoadNextLevel()
		{
			if(!b_loadScene)
			{
				b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, this.GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if(FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// The scene name is built from currentNameScene plus one, and ReloadLevel builds
				// it the same way without the increment.
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void		ReloadLevel()
		{
			if(!b_loadScene)
			{
				b_loadScene = true;
				doorController.doorCollider.enabled = false;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));			
			}
			
		}

		public override void 		ReloadLevelIfLose()
		{

		}
			
		public override void		ResetObject(GameObject obj)
		{

		}

		public override void		StartLevel()
		{
			b_loadScene = false;
		}

		public override void		SwipeObject(GameObject obj)
		{
			m_level71ObjectInfo = obj.GetComponent<Level71ObjectInfo>();

			if(m_level71ObjectInfo != null) {
				// Diagonal swipes become vertical moves: LeftDown and RightDown count as Down, and
				// LeftUp and RightUp as Up, because those checks come first.
				if(touchController.Direction == SwipeDirection.Down 
				   || touchController.Direction == SwipeDirection.LeftDown
				   || touchController.Direction == SwipeDirection.RightDown) {
					
					m_level71ObjectInfo.f_MoveObject(SwipeDirection.Down);
					
				} else if(touchController.Direction == SwipeDirection.Up
				          || touchController.Direction == SwipeDirection.LeftUp
				          || touchController.Direction == SwipeDirection.RightUp) {
					
					m_level71ObjectInfo.f_MoveObject(SwipeDirection.Up);
					
				} else if(touchController.Direction == SwipeDirection.Left
				          || touchController.Direction == SwipeDirection.LeftDown
				          || touchController.Direction == SwipeDirection.LeftUp) {
					
					m_level71ObjectInfo.f_MoveObject(SwipeDirection.Left);

				} else if(touchController.Direction == SwipeDirection.Right
				          || touchController.Direction == SwipeDirection.RightUp
				          || touchController.Direction == SwipeDirection.RightDown) {
					
					m_level71ObjectInfo.f_MoveObject(SwipeDirection.Right);

				}
			}
		}
		  
		public override void		TapObject(GameObject obj)
		{
			
		}
		#endregion

		/// <summary>
		/// Called by an object after a wrong swipe to send every object back to its recorded start
		/// position.
		/// </summary>
		public void f_MoveAllObjectsToStartPos() {
			l_level71ObjectInfo.ForEach (delegate(Level71ObjectInfo p) {
				p.f_MoveObjectToStartPos ();
			});
		}

	}
}
