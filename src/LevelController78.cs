/*
 * Runs the colouring level: a Level78ButtonInfo tap opens the board, palette taps set
 * m_currentColorInfo and m_currentCollor, and cell taps paint Level78OtherButtonInfo cells once a
 * colour is selected. It holds the state the cells share, one first-step flag and one tap list per
 * colour, which f_DeleteCurrentTapList resets together when a colour is cleared. After each cell
 * tap it checks whether every listed cell reports b_isWin and then finishes the level half a
 * second later. Loading and reloading share the b_loadScene guard, so only the first runs until
 * StartLevel.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DraleRa
{
    public class LevelController78 : ILevelController
    {
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		private bool b_loadScene;
		[HideInInspector]
		public Color m_currentCollor;
		[HideInInspector]
		public int m_currentWinListCount;
		[HideInInspector]
		public Level78ColorButtonInfo.ColorInfo m_currentColorInfo;

		[SerializeField]
		private GameObject m_board;
        [SerializeField]
		private Collider2D m_buttonCollider;

		private Level78ColorButtonInfo m_level78ColorButtonInfo;
		private Level78OtherButtonInfo m_level78OtherButtonInfo;
		private Level78ButtonInfo m_level78ButtonInfo;

		/// <summary>
		/// Cells that must all hold their target colour to finish; TrueForAll returns true on an
		/// empty list, so an empty list counts as solved.
		/// </summary>
		public List<Level78OtherButtonInfo> l_level78OtherBtnInfo = new List<Level78OtherButtonInfo>();

		[SerializeField]
		private List<Level78ColorButtonInfo> l_colorBtnInfo = new List<Level78ColorButtonInfo>();

		/// <summary>
		/// Per colour, true means the colour's next tap may start a path on any cell; cells clear
		/// it on their first tap and f_SetDefaultBoolForFirstTap restores it.
		/// </summary>
		[HideInInspector]
		public bool b_firstStepBlue = true;
		[HideInInspector]
		public bool b_firstStepGreen = true;
		[HideInInspector]
		public bool b_firstStepYellow = true;
		[HideInInspector]
		public bool b_firstStepRed = true;
		[HideInInspector]
		public bool b_firstStepViolet = true;
		[HideInInspector]
		public bool b_firstStepOrange = true;

		/// <summary>
		/// Painted cells per colour in paint order, filled by the cells and emptied by
		/// f_DeleteCurrentTapList.
		/// </summary>
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapBlue = new List<Level78OtherButtonInfo>();
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapGreen = new List<Level78OtherButtonInfo>();
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapYellow = new List<Level78OtherButtonInfo>();
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapRed = new List<Level78OtherButtonInfo>();
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapViolet = new List<Level78OtherButtonInfo>();
		[HideInInspector]
		public List<Level78OtherButtonInfo> l_currentTapOrange = new List<Level78OtherButtonInfo>();

		public override void LevelConditionToFinish() 
		{
			if(l_level78OtherBtnInfo.TrueForAll(delegate(Level78OtherButtonInfo p) { return p.b_isWin; }))
			{
				// Invoke finds LevelFinish by name, so the name must stay; each further winning
				// tap schedules another call.
				Invoke("LevelFinish", 0.5f);
			}
		}

		public override void LevelFinish() 
		{
			m_board.SetActive(false);
			m_buttonCollider.enabled = false;
			doorController.OpenDoor();
		}

		public override void LevelImplementation() { }

		public override void LoadNextLevel() 
		{
			if (!b_loadScene) 
			{
				// Set first so a repeated call cannot log, save or load twice.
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
				doorController.doorCollider.enabled = false;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);	
			}
		}

		public override void ReloadLevelIfLose() { }

		/// <summary>
		/// Only drops the cached tap references; no sprite or cell state changes.
		/// </summary>
		public override void ResetObject(GameObject obj) 
		{
			if(m_level78OtherButtonInfo != null) 
			{
				m_level78OtherButtonInfo = null;
			}

			if(m_level78ColorButtonInfo != null) 
			{
				m_level78ColorButtonInfo = null;
			}

			if(m_level78ButtonInfo != null)
			{
				m_level78ButtonInfo = null;
			}
		}

		public override void StartLevel() { b_loadScene = false; }
		public override void SwipeObject(GameObject obj) { }
		public override void TapObject(GameObject obj) 
		{
			m_level78ColorButtonInfo = obj.GetComponent<Level78ColorButtonInfo>();
			m_level78OtherButtonInfo = obj.GetComponent<Level78OtherButtonInfo>();
			m_level78ButtonInfo = obj.GetComponent<Level78ButtonInfo>();

			// Cell taps are ignored while no colour is selected; the win check runs only after one
			// is handled.
			if(m_level78OtherButtonInfo != null && m_currentColorInfo != Level78ColorButtonInfo.ColorInfo.None)
			{
				m_level78OtherButtonInfo.f_SetColor(m_currentCollor, m_currentColorInfo);
				LevelConditionToFinish();
			}

			if(m_level78ColorButtonInfo != null) 
			{
				// All palette sprites are shown first, so afterwards only the selected button's
				// sprite is hidden; clearing the current colour leaves all shown.
				l_colorBtnInfo.ForEach(delegate(Level78ColorButtonInfo p) { p.f_SpriteOff(); });
				m_level78ColorButtonInfo.f_SetColorSettings();
			}

			if(m_level78ButtonInfo != null)
			{
				m_level78ButtonInfo.f_OpenBoard();
			}
		}

		/// <summary>
		/// Resets each recorded cell, empties the list and restores the first-step flag, so the
		/// colour can be redrawn from any cell; None changes nothing.
		/// </summary>
		public void f_DeleteCurrentTapList(Level78ColorButtonInfo.ColorInfo colorInfo) 
		{
			if(colorInfo == Level78ColorButtonInfo.ColorInfo.Green) 
			{
				for(int i=0; i<l_currentTapGreen.Count; i++) 
				{
					l_currentTapGreen[i].f_ResetCurrentProgress();
				}

				l_currentTapGreen.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Blue) 
			{
				for(int i=0; i<l_currentTapBlue.Count; i++) 
				{
					l_currentTapBlue[i].f_ResetCurrentProgress();
				}

				l_currentTapBlue.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Orange) 
			{
				for(int i=0; i<l_currentTapOrange.Count; i++) 
				{
					l_currentTapOrange[i].f_ResetCurrentProgress();
				}

				l_currentTapOrange.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Red) 
			{
				for(int i=0; i<l_currentTapRed.Count; i++) 
				{
					l_currentTapRed[i].f_ResetCurrentProgress();
				}

				l_currentTapRed.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Violet) 
			{
				for(int i=0; i<l_currentTapViolet.Count; i++) 
				{
					l_currentTapViolet[i].f_ResetCurrentProgress();
				}

				l_currentTapViolet.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
			else if(colorInfo == Level78ColorButtonInfo.ColorInfo.Yellow) 
			{
				for(int i=0; i<l_currentTapYellow.Count; i++) 
				{
					l_currentTapYellow[i].f_ResetCurrentProgress();
				}

				l_currentTapYellow.Clear();
				f_SetDefaultBoolForFirstTap(colorInfo);
			}
		}

		/// <summary>
		/// Sets the colour's first-step flag back to true; None matches no case.
		/// </summary>
		private void f_SetDefaultBoolForFirstTap(Level78ColorButtonInfo.ColorInfo colorInfo)
		{
			switch(colorInfo) {
			case Level78ColorButtonInfo.ColorInfo.Blue:
				b_firstStepBlue = true;
				break;
			case Level78ColorButtonInfo.ColorInfo.Green:
				b_firstStepGreen = true;
				break;
			case Level78ColorButtonInfo.ColorInfo.Orange:
				b_firstStepOrange = true;
				break;
			case Level78ColorButtonInfo.ColorInfo.Red:
				b_firstStepRed = true;
				break;
			case Level78ColorButtonInfo.ColorInfo.Violet:
				b_firstStepViolet = true;
				break;
			case Level78ColorButtonInfo.ColorInfo.Yellow:
				b_firstStepYellow = true;
				break;
			}
		}
	}
}
