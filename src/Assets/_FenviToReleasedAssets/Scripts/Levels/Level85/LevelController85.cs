/*
 * Runs a button-sequence puzzle that is won after four correct patterns in a row, then opens the
 * door. TapObject sends each tap to whichever board, button or light component the tapped object
 * has. LevelConditionToFinish checks the active buttons against the current stage in l_winInfo,
 * and any miss resets progress to the first stage. LevelFinish is scheduled once, closes the board
 * and opens the door. b_loadScene makes leaving or reloading the scene run only once.
 */
namespace DraleRa
{
	using UnityEngine;
	using System.Collections.Generic;
	
	public class LevelController85 : ILevelController
	{
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		
		[SerializeField] 
		private Level85ButtonBoard m_ButtonBoard;

		[SerializeField] 
		private List<Collider2D> l_collidersOff = new List<Collider2D>();

		private bool b_loadScene = false;

		public int m_winCount;

		public bool b_wrightCondition;

		private Level85ButtonBoard m_level85ButtonBoard;

		private Level85ButtonInfo m_level85ButtoInfo;

		private Level85ButtonLight m_level85ButtonLight;

		public List<Level85ButtonInfo> l_allButtons = new List<Level85ButtonInfo>();

		public List<Lvl85BtnInfo> l_lvl85btnInfo = new List<Lvl85BtnInfo>();

		public List<WinInfo> l_winInfo = new List<WinInfo>();

		[System.Serializable]
		public class WinInfo
		{
			public List<Level85ButtonInfo> l_winInfo = new List<Level85ButtonInfo>();
		}

		private bool b_levelEnd;

		public override void LevelConditionToFinish()
		{
			// Passes only when every button in the current stage is active and l_lvl85btnInfo has
			// exactly as many entries as the stage lists; a stage of 3 buttons needs all 3 active
			// and 3 entries.
			if(l_winInfo[m_winCount].l_winInfo.TrueForAll(p => p.b_isActive == true) && l_lvl85btnInfo.Count == l_winInfo[m_winCount].l_winInfo.Count)
			{	
				m_winCount++;
				b_wrightCondition = true;
			}
			else
			{ 
				b_wrightCondition = false;
				print("From begin");
				// Any wrong attempt sends progress back to the first stage, so the four stages
				// must be solved in a row.
				m_winCount = 0;
				if(SoundController.Instance != null)
				{
					SoundController.Instance.PlayMainSound(25);
				}
			}

			if(m_winCount == 4)
			{ 
				// b_levelEnd keeps LevelFinish from being scheduled twice; Invoke finds it by its
				// name string.
				if(!b_levelEnd)
				{ 
					b_levelEnd = true;
					Invoke("LevelFinish", 3.7f);
				}
			}
		}

		public override void LevelFinish()
		{
			// Also set here so a direct call still blocks later board and light taps.
			b_levelEnd = true;
			m_ButtonBoard.f_CloseBoard();
			l_collidersOff.ForEach(p => 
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
				// The next scene name is "Level" followed by currentNameScene + 1.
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
			if (m_level85ButtonBoard != null) {
				m_level85ButtonBoard = null;
			}

			if(m_level85ButtoInfo != null)
			{
				m_level85ButtoInfo = null;
			}

			if(m_level85ButtonLight != null)
			{
				m_level85ButtonLight = null;
			}
		}

		public override void StartLevel()
		{
			// b_levelEnd is not cleared here.
			m_winCount = 0;
			b_loadScene = false;
		}

		public override void SwipeObject(GameObject obj)
		{
		}

		public override void TapObject(GameObject obj)
		{
			m_level85ButtonBoard = obj.GetComponent<Level85ButtonBoard>();

			m_level85ButtoInfo = obj.GetComponent<Level85ButtonInfo>();
			
			m_level85ButtonLight = obj.GetComponent<Level85ButtonLight>();


			if(m_level85ButtonBoard != null)
			{
				// After the level ends, board and light taps are ignored, but button taps still go
				// through.
				if(!b_levelEnd)
				m_level85ButtonBoard.f_OpenCloseBoard();
			}

			if (m_level85ButtoInfo != null)
			{				
				m_level85ButtoInfo.f_TapedButton();
			}

			if (m_level85ButtonLight != null)
			{
				if(!b_levelEnd)
				m_level85ButtonLight.f_TapBtnLights();
			}
		}
	}
}
