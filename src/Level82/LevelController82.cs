/*
 * Runs a lever puzzle. Tapping the object named "LeverArm" stores it, and while it is stored each
 * Update copies its local rotation onto m_rotateObj, reduces the z angle to a 10-degree band and
 * passes that band to every prong in l_level82ProngInfo. Prongs move and switch their colliders
 * per band; a tapped prong plays its press animation, and the winning one calls LevelFinish, which
 * drops the lever, disables l_collidersOff and opens the door. ResetObject clears the lever
 * reference, which halts the tracking. LoadNextLevel and ReloadLevel share a one-shot guard that
 * StartLevel resets.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa
{	
	public class LevelController82 : ILevelController
	{	
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		//Level 8.2
		[SerializeField]
		private List<Leve82ProngInfo> l_level82ProngInfo = new List<Leve82ProngInfo> ();
		[SerializeField]
		private List<Collider2D> l_collidersOff = new List<Collider2D>();
		[SerializeField]
		private Transform m_rotateObj;

		//common variables
		private bool b_loadScene;
		/// <summary>
		/// Non-null only between a tap on "LeverArm" and ResetObject or LevelFinish; Update does
		/// nothing while it is null.
		/// </summary>
		private GameObject m_leverArm;
		/// <summary>
		/// Last z angle read from m_rotateObj, in the 0 to 360 range that localEulerAngles returns.
		/// </summary>
		public float currentRotZ;
		private Leve82ProngInfo m_level82ProngInfo;

		private void Update ()
		{
			if (m_leverArm != null) 
			{
				// Copying all three angles keeps m_rotateObj aligned with the lever; only z then
				// drives the prongs.
				m_rotateObj.localEulerAngles = m_leverArm.transform.localEulerAngles;
				currentRotZ = m_rotateObj.localEulerAngles.z;

				// Runs every frame, so each prong starts a fresh 0.2 s move tween each frame even
				// while the band is unchanged.
				f_CurrentPos ();
			}
		}

		public override void LevelConditionToFinish ()
		{
		}

		public override void LevelFinish ()
		{
			// Clearing the lever first stops Update from pushing further bands once the puzzle is
			// solved.
			m_leverArm = null;
			l_collidersOff.ForEach(p => p.enabled = false);
			doorController.OpenDoor ();
		}

		public override void LevelImplementation ()
		{
		
		}

		public override void LoadNextLevel ()
		{
			// b_loadScene makes the analytics log, save and scene load happen once per level
			// start, even if this is called repeatedly.
			if (!b_loadScene)
			{
				b_loadScene = true;
				// Pass all the data for the active GA profile
				GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
				doorController.doorCollider.enabled = false;
				if (FindObjectOfType<LevelManager>())
				{
					FindObjectOfType<LevelManager>().CompleteLevel();
				}
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// The sum is taken before concatenation, so a current level value of 82 would give
				// "Level83".
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level"+(levelInfoGame.currentNameScene+1));
			}
		}

		public override void ReloadLevel ()
		{
			if (!b_loadScene)
			{
				b_loadScene = true;
				doorController.doorCollider.enabled = false;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				// Same steps as LoadNextLevel without the analytics log and LevelManager
				// completion, loading the current scene name again.
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level"+levelInfoGame.currentNameScene);
			}
		}

		public override void ReloadLevelIfLose ()
		{
		
		}

		public override void ResetObject (GameObject obj)
		{
			m_leverArm = null;
			// Only the reference is cleared; the prong's own coroutine keeps running, so its press
			// animation still finishes.
			if (m_level82ProngInfo != null) 
			{
				m_level82ProngInfo = null;
			}
		}

		public override void StartLevel ()
		{
			b_loadScene = false;
		}

		public override void SwipeObject (GameObject obj)
		{

		}

		public override void TapObject (GameObject obj)
		{
			if (obj.name == "LeverArm") 
			{
				m_leverArm = obj;
			}

			// This runs for every tapped object, so the previous prong reference is overwritten
			// with null when the object has no prong component.
			m_level82ProngInfo = obj.GetComponent<Leve82ProngInfo> ();
			if (m_level82ProngInfo != null) 
			{
				m_level82ProngInfo.f_TapOnBtn ();
			}
		}

		private void f_CurrentPos ()
		{
			// Bounds are strict: an angle exactly on a multiple of 10, exactly 0, or 359.5 and
			// above matches no branch, so no band is sent and the prongs keep the last one. For
			// example 37.2 sends D30_40, while 40.0 sends nothing.
			if (currentRotZ > 0 && currentRotZ < 10) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D0_10);
			} 
			else if (currentRotZ > 10 && currentRotZ < 20) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D10_20);
			} 
			else if (currentRotZ > 20 && currentRotZ < 30) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D20_30);
			} 
			else if (currentRotZ > 30 && currentRotZ < 40) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D30_40);
			} 
			else if (currentRotZ > 40 && currentRotZ < 50) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D40_50);
			} 
			else if (currentRotZ > 50 && currentRotZ < 60) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D50_60);
			} 
			else if (currentRotZ > 60 && currentRotZ < 70) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D60_70);
			} 
			else if (currentRotZ > 70 && currentRotZ < 80) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D70_80);
			} 
			else if (currentRotZ > 80 && currentRotZ < 90) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D80_90);
			} 
			else if (currentRotZ > 90 && currentRotZ < 100) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D90_100);
			} 
			else if (currentRotZ > 100 && currentRotZ < 110) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D100_110);
			} 
			else if (currentRotZ > 110 && currentRotZ < 120) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D110_120);
			} 
			else if (currentRotZ > 120 && currentRotZ < 130) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D120_130);
			} 
			else if (currentRotZ > 130 && currentRotZ < 140) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D130_140);
			} 
			else if (currentRotZ > 140 && currentRotZ < 150) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D140_150);
			} 
			else if (currentRotZ > 150 && currentRotZ < 160) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D150_160);
			} 
			else if (currentRotZ > 160 && currentRotZ < 170) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D160_170);
			} 
			else if (currentRotZ > 170 && currentRotZ < 180) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D170_180);
			} 
			else if (currentRotZ > 180 && currentRotZ < 190) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D180_190);
			} 
			else if (currentRotZ > 190 && currentRotZ < 200) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D190_200);
			} 
			else if (currentRotZ > 200 && currentRotZ < 210) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D200_210);
			} 
			else if (currentRotZ > 210 && currentRotZ < 220) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D210_220);
			} 
			else if (currentRotZ > 220 && currentRotZ < 230) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D220_230);
			} 
			else if (currentRotZ > 230 && currentRotZ < 240) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D230_240);
			} 
			else if (currentRotZ > 240 && currentRotZ < 250) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D240_250);
			} 
			else if (currentRotZ > 250 && currentRotZ < 260) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D250_260);
			} 
			else if (currentRotZ > 260 && currentRotZ < 270) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D260_270);
			} 
			else if (currentRotZ > 270 && currentRotZ < 280) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D270_280);
			} 
			else if (currentRotZ > 280 && currentRotZ < 290) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D280_290);
			} 
			else if (currentRotZ > 290 && currentRotZ < 300) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D290_300);
			} 
			else if (currentRotZ > 300 && currentRotZ < 310) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D300_310);
			} 
			else if (currentRotZ > 310 && currentRotZ < 320) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D310_320);
			} 
			else if (currentRotZ > 320 && currentRotZ < 330) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D320_330);
			} 
			else if (currentRotZ > 330 && currentRotZ < 340) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D330_340);
			} 
			else if (currentRotZ > 340 && currentRotZ < 350) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D340_350);
			} 
			else if (currentRotZ > 350 && currentRotZ < 359.5f) 
			{
				f_SendMessageForPosition (Leve82ProngInfo.Degreeses.D350_359);
			} 
		}

		private void f_SendMessageForPosition (Leve82ProngInfo.Degreeses degr)
		{
			// Each prong looks up its own position for the same band.
			for (int i = 0; i < l_level82ProngInfo.Count; i++)
			{
				l_level82ProngInfo[i].f_SetPosition (degr);
			}
		}
	}
}
