/*
 * Runs a tap-in-order level: a coroutine keeps spawning copies of a prefab at a fixed point, and
 * each tap goes to the tapped object's Level103ObjectInfo. LevelConditionToFinish checks taps
 * against an expected type list, advancing on a match. On a miss it freezes every object and
 * restarts the round. Completing the list stops both coroutines and opens the door.
 */
namespace DraleRa
{
	using DG.Tweening;
	using System.Collections;
	using System.Collections.Generic;
	using UnityEngine;
	using UnityEngine.SceneManagement;
	using UnityEngine.UI;

	public class LevelController103 : ILevelController
	{

		public LevelInfoGame	levelInfoGame;
		public DoorController	doorController;
		public TouchController	touchController;
		public DataController	dataController;

		[HideInInspector]
		public bool				b_isWin;

		public List<Level103ObjectInfo>					l_allObjects = new List<Level103ObjectInfo>();
		public List<Level103ObjectInfo.ObjectInfo>		l_tapedObjectTypes = new List<Level103ObjectInfo.ObjectInfo>();
		[SerializeField]
		private List<Level103ObjectInfo.ObjectType>		l_winObjectTypes = new List<Level103ObjectInfo.ObjectType>();

		[SerializeField]
		private GameObject								m_spawnedObject;
		[SerializeField]
		private Transform								m_spawnPoint;
		[SerializeField]
		private Transform								m_parentForSpawnedObject;

		[SerializeField]
		private float									m_timeBeforeNextSpawn = 2f;

		private bool									b_loadScene;
		private bool									b_canInstatiateObjects = true;
		/// <summary>
		/// Lets a miss schedule only one restart; EnumDelayBeforeRestart sets it back to true when
		/// it finishes.
		/// </summary>
		private bool									b_isRestartAll = true;
		/// <summary>
		/// Index into both the tapped and expected lists, equal to the number of correct taps so
		/// far.
		/// </summary>
		private int										counterToWin;

		private Level103ObjectInfo						m_level103ObjInfo;

		public override void LevelConditionToFinish()
		{
			// Needs the tapped list to already hold an entry at counterToWin. Example: expected
			// [A, B, C], taps A then B give counter 2; a third tap of A fails and triggers a
			// restart.
			if(l_tapedObjectTypes[counterToWin].m_objType == l_winObjectTypes[counterToWin] && !l_tapedObjectTypes[counterToWin].b_isDestroyed)
			{
				counterToWin++;
			}else
			{
				if(b_isRestartAll)
				{
					for(int i = 0; i < l_allObjects.Count; i++)
					{
						l_allObjects[i].f_DisableColliders();
					}
					print("FromBegin");
					b_isRestartAll = false;
					StartCoroutine("EnumDelayBeforeRestart");
				}
			}

			// Also runs after a miss, but the counter has not moved then, so only a match can
			// finish.
			if(counterToWin >= l_winObjectTypes.Count)
			{
				LevelFinish();
			}
		}

		public override void LevelFinish()
		{
			// Stops a pending restart from resetting the counter and spawning again after the win.
			StopCoroutine("EnumDelayBeforeRestart");
			StopCoroutine("EnumStartSpawn");
			b_isWin = true;
			doorController.OpenDoor();
		}

		public override void LevelImplementation()
		{

		}

		public override void LoadNextLevel()
		{
			// Keeps repeated calls from logging, saving and loading more than once; StartLevel
			// clears it.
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
				// With a numeric scene number such as 103, the parenthesised addition loads
				// Level104 instead of appending digits.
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
			if (m_level103ObjInfo != null)
			{
				m_level103ObjInfo = null;
			}
		}

		public override void StartLevel()
		{
			b_loadScene = false;
			StartCoroutine("EnumStartSpawn");
		}

		public override void SwipeObject(GameObject obj)
		{

		}

		public override void TapObject(GameObject obj)
		{
			m_level103ObjInfo = obj.GetComponent<Level103ObjectInfo>();
			if (m_level103ObjInfo != null)
			{
				m_level103ObjInfo.f_TapObject();
			}

		}

		private IEnumerator EnumStartSpawn()
		{
			GameObject spawned = null;
			// The flag is read only after each wait, so clearing it ends this loop at the next
			// interval.
			while (b_canInstatiateObjects)
			{
				spawned = Instantiate(m_spawnedObject, m_parentForSpawnedObject);
				spawned.transform.localPosition = m_spawnPoint.localPosition;
				yield return new WaitForSeconds(m_timeBeforeNextSpawn);
			}
			yield break;
		}

		private IEnumerator EnumDelayBeforeRestart()
		{
			b_canInstatiateObjects = false;

			// Other code must empty l_allObjects; after that and a fixed 2 s pause, the counter
			// and taps reset and spawning resumes.
			yield return new WaitUntil(() => l_allObjects.Count == 0);
			yield return new WaitForSeconds(2f);

			b_canInstatiateObjects = true;
			b_isRestartAll = true;
			counterToWin = 0;
			l_tapedObjectTypes.Clear();
			StartCoroutine("EnumStartSpawn");
			yield break;
		}

	}
}
