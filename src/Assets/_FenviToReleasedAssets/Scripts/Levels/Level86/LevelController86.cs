/*
 * Runs a level that is solved by turning two circles back upright while the device is tilted. Each
 * frame, Update reads the accelerometer and both circles' z angles. When both angles are within
 * 2.5 degrees of zero and the rounded y acceleration is at least 0.9, it locks the circles and
 * slides the upper one up. It then schedules LevelFinish, which fades the circles out and opens
 * the door.
 */
namespace DraleRa
{
	using System;
	using DG.Tweening;
	using UnityEngine;

	public class LevelController86 : ILevelController
	{
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;

		[SerializeField]
		private Transform m_upperCircle;

		[SerializeField]
		private Transform m_lowerCircle;


		private bool b_loadScene;
		private bool b_firstCondition;
		private bool b_secondCondition;

		private Vector3 accelerationDir;
		private float m_accelerationY;

		private float upperZ;
		private float lowerZ;

		/// <summary>
		/// Once set, it stops the per-frame checks, so the finish sequence fires only once.
		/// </summary>
		private bool b_isFinish;

		public override void LevelConditionToFinish()
		{
			
		}

		public override void LevelFinish()
		{
			b_isFinish = true;
			m_lowerCircle.GetComponent<CircleCollider2D>().enabled = false;
			m_upperCircle.GetComponent<CircleCollider2D>().enabled = false;
			m_lowerCircle.GetComponent<SpriteRenderer>().DOFade(0f,1f).OnComplete(()=>  m_lowerCircle.gameObject.SetActive(false));
			m_upperCircle.GetComponent<SpriteRenderer>().DOFade(0f,1f).OnComplete(()=>  m_upperCircle.gameObject.SetActive(false));
			doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{
		}

		public override void LoadNextLevel()
		{
			// Later calls do nothing until StartLevel clears the flag.
			if(!b_loadScene)
			{
				b_loadScene = true;
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, this.GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				
				if (FindObjectOfType<LevelManager>()) {
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
			}
		}

		public override void ReloadLevel()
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

		public override void ReloadLevelIfLose()
		{
		}

		public override void ResetObject(GameObject obj)
		{
		}

		public override void StartLevel()
		{
			b_loadScene = false;
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
		}

		void Update()
		{	
			if(!b_isFinish)
			{
				accelerationDir = Input.acceleration;
				// Rounding to one decimal turns 0.87 into 0.9, which passes, and 0.84 into 0.8,
				// which fails.
				m_accelerationY = (float)Math.Round(accelerationDir.y,1);

				 upperZ = m_upperCircle.localEulerAngles.z;
	
				lowerZ = m_lowerCircle.localEulerAngles.z;

				// && binds tighter than ||, so this accepts 357.5 to 360 or 0 to 2.5. For example,
				// 359 and 1 pass, while 3 fails.
				if(upperZ >= 357.5f || upperZ >= 0 && upperZ <= 2.5f)
				{
					if(lowerZ >= 357.5f || lowerZ >= 0 && lowerZ <= 2.5f)
					{
						b_firstCondition = true;
					}
					else
					{ 
						b_firstCondition = false;
					}
				}
				else
				{ 
					b_firstCondition = false;
				}


				if(m_accelerationY >= 0.9f)
				{
					b_secondCondition = true;
				}
				else
				{ 
					b_secondCondition = false;
				}

				if(b_firstCondition && b_secondCondition)
				{ 
					b_isFinish = true;
					m_lowerCircle.GetComponent<CircleCollider2D>().enabled = false;
					m_upperCircle.GetComponent<CircleCollider2D>().enabled = false;
					// Removes the offset of up to 2.5 degrees that the check allowed.
					m_upperCircle.localRotation = Quaternion.identity;
					m_lowerCircle.localRotation = Quaternion.identity;
					m_upperCircle.DOLocalMoveY( 5.09f, 0.7f);
					// LevelFinish runs 1 s later, after the 0.7 s slide has finished.
					Invoke("LevelFinish", 1f);
				}
			}
		}
	}
}
