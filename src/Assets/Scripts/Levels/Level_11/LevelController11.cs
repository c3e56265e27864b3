/*
 * Runs a level where swiping up on a still-active picture lifts it, then drops it with a random
 * sideways push and spin. Lifting Picture1 enables the key collider and lifting Picture3 enables
 * the lock collider. Scene loads save data first and happen at most once per instance.
 */
namespace DraleRa
{
	using DG.Tweening;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.SceneManagement;

	public class LevelController11 : ILevelController
	{
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;

		[SerializeField]
		private List<Collider2D>	l_collidersOff = new List<Collider2D>();
		public Collider2D			keyCollider;
		[SerializeField]
		private Collider2D			m_lockCollider;

		private bool b_loadScene;

		public override void LevelConditionToFinish()
		{
			
		}

		public override void LevelFinish()
		{
			// Disable the listed colliders before opening the door, so they can no longer be
			// touched once the level is done.
			l_collidersOff.ForEach(delegate (Collider2D p)
			{
				p.enabled = false;
			});
			doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{

		}

		public override void LoadNextLevel()
		{
			// The flag is shared with ReloadLevel, so the first call of either kind runs and later
			// calls do nothing, and a scene load is never requested twice.
			if (!b_loadScene)
			{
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

		public override void ReloadLevel()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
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
			
		}

		public override void SwipeObject(GameObject obj)
		{
			if(obj != null)
			{
				if(touchController.IsSwiping(SwipeDirection.Up))
				{
					// Pictures that have already hit the floor were cleared by
					// Level11PictureCollide and are ignored here.
					if (obj.GetComponent<Level11PictureCollide>().isActive)
					{
						if (obj.name == "Picture1")
						{
							keyCollider.enabled = true;
						}

						if (obj.name == "Picture3")
						{
							m_lockCollider.enabled = true;
						}

						// The collider stays a trigger while the picture is in flight, and
						// Level11PictureCollide makes it solid again on floor contact.
						obj.GetComponent<BoxCollider2D>().isTrigger = true;
						obj.transform.DOMoveY(obj.transform.localPosition.y + 0.5f, 0.3f).OnComplete(delegate ()
						{
							// The integer maximum is exclusive, so 0 pushes left with clockwise
							// spin and 1 pushes right with counter-clockwise spin.
							int randomValue = Random.Range(0, 2);
							obj.GetComponent<Rigidbody2D>().isKinematic = false;
							if (randomValue == 0)
							{

								obj.GetComponent<Rigidbody2D>().AddForce(Vector2.left * 10);
								obj.GetComponent<Rigidbody2D>().AddTorque(-25);
							}
							else
							{
								obj.GetComponent<Rigidbody2D>().AddForce(Vector2.right * 10);
								obj.GetComponent<Rigidbody2D>().AddTorque(25);
							}
						});
					}
				}
			}
		}

		public override void TapObject(GameObject obj)
		{

		}
	}
}
