/*
 * Runs a level where objects are moved by swiping. A left swipe slides an object toward a stop. An
 * up swipe is accepted only after LevelConditionToFinish allows it; it lifts an object and enables
 * the key collider once the object is high enough. StartLevel takes that permission away again.
 * LoadNextLevel and ReloadLevel share the b_loadScene guard, so only the first of them to run
 * saves data and changes scene.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace DraleRa
{
	public class LevelController7 : ILevelController {

		#region Field
		public LevelInfoGame 		levelInfoGame;
		public DoorController 		doorController;
		public TouchController	 	touchController;
		public DataController		dataController;

		public GameObject			closetObj;
		/// <summary>
		/// Set by LevelConditionToFinish and cleared by StartLevel; while it is false, up swipes in
		/// SwipeObject do nothing.
		/// </summary>
		public bool					canSwipeLittleDoor;
		public Collider2D			keyLeftCollider;
		public Transform			closetLeftDoorTr;
		/// <summary>
		/// Set by the first LoadNextLevel or ReloadLevel call and never cleared in this class, so
		/// any later call does nothing.
		/// </summary>
		bool						b_loadScene;
		/// <summary>
		/// Lets OpenLittleDoor play its sound and move the door only on its first call.
		/// </summary>
		bool 						oneTimeBool = true;

		#endregion

		#region UnityMethod

		void Awake(){
			// Places the closet 0.75 units past the camera's right edge, using the world x of
			// viewport x = 1, so it starts off screen.
			closetObj.transform.localPosition = new Vector3(Camera.main.ViewportToWorldPoint(new Vector3(1, 0, 0)).x + 0.75f, 0, 0);
		}
		#endregion

		#region ILEVELCONTROLLER METHOD

		public override void		LevelConditionToFinish()
		{
			canSwipeLittleDoor = true;
		}

		public override void		LevelFinish()
		{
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
				// Runs only once, because of the b_loadScene guard, so the level is logged and
				// completed once even if the door is triggered again.
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, this.GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if(FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void		ReloadLevel()
		{
			if(!b_loadScene)
			{
				b_loadScene = true;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));			
			}
			
		}

		public override void 		ReloadLevelIfLose()
		{
			ShowAdvertise();
		}
			
		public override void		ResetObject(GameObject obj)
		{
		}

		public override void		StartLevel()
		{
			canSwipeLittleDoor = false;
		}

		public override void		TapObject(GameObject obj)
		{
		}

		public override void		SwipeObject(GameObject obj)
		{
			if(obj != null)
			{
				if(touchController.IsSwiping(SwipeDirection.Left))
				{
					// Each left swipe moves the object 1.5 units left only while x is above 2.88;
					// from 5.88, two swipes reach 2.88 and further swipes do nothing.
					if(obj.transform.localPosition.x > 2.88f)
					{
						float posX;
						posX = obj.transform.localPosition.x - 1.50f;
						if(SoundController.Instance != null) {
							SoundController.Instance.PlayOtherSound(16);
						}
						obj.transform.DOLocalMoveX(posX, 0.5f);
					}
				}
				if(touchController.IsSwiping(SwipeDirection.Up))
				{
					if(canSwipeLittleDoor)
					{
						// An object already above 1.7 enables the key collider at once, without
						// moving.
						if (obj.transform.localPosition.y > 1.7f) {
							if (keyLeftCollider != null)
								keyLeftCollider.enabled = true;
						}
						// Below 1.8 the object rises 1 unit; from 0.9 it ends at 1.9, and the
						// OnComplete check enables the key collider because 1.9 > 1.7. Between 1.7
						// and 1.8, both branches run.
						if (obj.transform.localPosition.y < 1.8f) {
							float posY = obj.transform.localPosition.y + 1.0f;
							obj.transform.DOLocalMoveY(posY, 0.3f).OnComplete(delegate()
							{
								Vector3 movedVec = obj.transform.localPosition;
								if (movedVec.y > 1.7f) {
									if (keyLeftCollider != null)
										keyLeftCollider.enabled = true;
								}
							});
						}
					}
				}
			}
		}
			

		#endregion

		public void				OpenLittleDoor()
		{
			if(oneTimeBool)
			{
				if(SoundController.Instance != null) {
					SoundController.Instance.PlayOtherSound(11);
				}
				oneTimeBool = false;
				// Slides the left closet door to local y 0.9 over 0.2 seconds.
				closetLeftDoorTr.DOLocalMoveY(0.9f, 0.2f);
			}
		}
	}
}
