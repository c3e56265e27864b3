/*
 * Runs a level where objects move in the direction they are swiped, and the public l_tapCounter
 * sequence is checked against the serialized l_winCounter. A wrong entry clears the sequence and
 * sends every object back. A full match stops the objects and opens the door one second later.
 * StartLevel clears both flags. b_isFinish blocks further swipes, and b_loadScene lets only the
 * first LoadNextLevel or ReloadLevel call save and load a scene.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class LevelController72 : ILevelController
	{
		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		public List<Level72ObjectInfo> l_level72ObjInfo = new List<Level72ObjectInfo>();

		[HideInInspector]
		public List<Level72ObjectInfo.Level72Counter> l_tapCounter = new List<Level72ObjectInfo.Level72Counter>();

		[SerializeField]
		private List<Level72ObjectInfo.Level72Counter> l_winCounter = new List<Level72ObjectInfo.Level72Counter>();

		/// <summary>
		/// Set by the first load or reload, so repeated calls do not save or load a scene twice.
		/// </summary>
		private bool b_loadScene;

		private Level72ObjectInfo m_level72ObjectInfo;

		private int count;

		private bool b_isFinish;

		public override void LevelConditionToFinish()
		{
			count = 0;
			// Compares taps position by position. With a win list of A,B,C, the taps A,B give a
			// count of 2 and wait for more, and A,B,C give 3 and finish. A,C fails at the second
			// entry. After a mismatch, Clear empties the list, so the loop ends there.
			for (int i = 0; i < l_tapCounter.Count; i++)
			{
				if (l_tapCounter.Count <= l_winCounter.Count)
				{
					if (l_tapCounter[i] == l_winCounter[i])
					{
						count++;
					}
					else
					{
						l_tapCounter.Clear();
						count = 0;
						f_MoveAllObjectsBack();
					}
				}
			}
			if (count == l_winCounter.Count)
			{
				b_isFinish = true;
				// Invoke finds the method by its name string, so renaming LevelFinish would
				// silently stop the delayed finish.
				Invoke("LevelFinish", 1f);
			}
		}

		public override void LevelFinish()
		{
			b_isFinish = true;
			// Stopping each object's coroutines and disabling its BoxCollider2D freeze the puzzle
			// before the door opens.
			l_level72ObjInfo.ForEach(delegate(Level72ObjectInfo p)
			{
				p.StopAllCoroutines();
				p.GetComponent<BoxCollider2D>().enabled = false;
				p.f_TurnOffLightSprRend();
			});
			doorController.OpenDoor();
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
				if (Object.FindObjectOfType<LevelManager>())
				{
					Object.FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// Builds the next level's scene name from currentNameScene + 1, while ReloadLevel
				// reuses the current name.
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void ReloadLevel()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				doorController.doorCollider.enabled = false;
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
			b_isFinish = false;
			b_loadScene = false;
		}

		public override void SwipeObject(GameObject obj)
		{
			if (!b_isFinish)
			{
				m_level72ObjectInfo = obj.GetComponent<Level72ObjectInfo>();
				if (m_level72ObjectInfo != null)
				{
					// The Up and Down branches take the diagonal swipes first, so the Left and
					// Right branches only handle pure horizontal swipes.
					if (touchController.Direction == SwipeDirection.Down || touchController.Direction == SwipeDirection.LeftDown || touchController.Direction == SwipeDirection.RightDown)
					{
						m_level72ObjectInfo.f_MoveObject(SwipeDirection.Down);
					}
					else if (touchController.Direction == SwipeDirection.Up || touchController.Direction == SwipeDirection.LeftUp || touchController.Direction == SwipeDirection.RightUp)
					{
						m_level72ObjectInfo.f_MoveObject(SwipeDirection.Up);
					}
					else if (touchController.Direction == SwipeDirection.Left || touchController.Direction == SwipeDirection.LeftDown || touchController.Direction == SwipeDirection.LeftUp)
					{
						m_level72ObjectInfo.f_MoveObject(SwipeDirection.Left);
					}
					else if (touchController.Direction == SwipeDirection.Right || touchController.Direction == SwipeDirection.RightUp || touchController.Direction == SwipeDirection.RightDown)
					{
						m_level72ObjectInfo.f_MoveObject(SwipeDirection.Right);
					}
				}
			}
		}

		public override void TapObject(GameObject obj)
		{
		}

		private void f_MoveAllObjectsBack()
		{
			l_level72ObjInfo.ForEach(delegate(Level72ObjectInfo p)
			{
				p.f_MoveObjectBack();
			});
		}
	}
}
