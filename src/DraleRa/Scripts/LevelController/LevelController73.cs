/*
 * Runs level 73. Taps on lock objects open the mechanism. A sign released near zero rotation is
 * tweened home and then either advances the sequence or finishes the level. Finishing disables the
 * listed colliders, hides the mechanism and opens the door. LoadNextLevel and ReloadLevel share
 * b_loadScene, so only the first call after StartLevel loads a scene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class LevelController73 : ILevelController
	{
		public LevelInfoGame levelInfoGame;

		public DoorController doorController;

		public TouchController touchController;

		public DataController dataController;

		[SerializeField]
		private GameObject m_itemKnifeSprite;

		[SerializeField]
		private GameObject m_mainMechanizm;

		[SerializeField]
		private List<Level73SignInfo> l_level73SignInfo = new List<Level73SignInfo>();

		[SerializeField]
		private List<Collider2D> l_collidersOff = new List<Collider2D>();

		/// <summary>
		/// Set by the first load request and cleared only by StartLevel, so repeated triggers don't
		/// start a second load.
		/// </summary>
		private bool b_loadScene;

		private Level73LockObjInfo m_level73LockObjInfo;

		public override void LevelConditionToFinish()
		{
		}

		public override void LevelFinish()
		{
			l_collidersOff.ForEach(delegate(Collider2D p)
			{
				// Null entries in the list are skipped.
				if (p != null)
				{
					p.enabled = false;
				}
			});
			m_mainMechanizm.SetActive(false);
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
			b_loadScene = false;
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
			m_level73LockObjInfo = obj.GetComponent<Level73LockObjInfo>();
			if (m_level73LockObjInfo != null)
			{
				m_level73LockObjInfo.f_OpenMechanizm();
			}
		}

		public void f_GetKnifeToInventory()
		{
			m_itemKnifeSprite.SetActive(false);
		}

		public void f_EndTapObject(GameObject obj, Level73SignInfo signInfo, float currentRotZ)
		{
			// At 4 degrees or more the sign stays where it was released; below that it snaps to
			// rest.
			if (obj != null && currentRotZ < 4f)
			{
				print("MoveToEndPos");
				StartCoroutine(EnumRotateObj(obj, signInfo));
			}
		}

		private IEnumerator EnumRotateObj(GameObject obj, Level73SignInfo signInfo)
		{
			// Switching off every listed sign's collider keeps the drag raycast in Level73Rotate
			// from hitting any of them during the snap.
			for (int i = 0; i < l_level73SignInfo.Count; i++)
			{
				l_level73SignInfo[i].GetComponent<CircleCollider2D>().enabled = false;
			}
			obj.transform.DOLocalRotate(new Vector3(0f, 0f, 0f), 0.1f);
			// Waits only half of the 0.1 second tween, so the next step starts while the sign is
			// still finishing its turn.
			yield return new WaitForSeconds(0.05f);
			// The last sign finishes the level instead of moving on to the next one.
			if (signInfo.b_lastObject)
			{
				LevelFinish();
				yield return null;
				yield break;
			}
			signInfo.f_GoToNextRotateObj();
		}
	}
}
