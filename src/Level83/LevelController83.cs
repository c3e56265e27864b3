/*
 * Drives a tilt-steered ball and a code panel. Update scales the accelerometer reading by
 * moveSpeedModifier, and FixedUpdate adds it to the ball's velocity each physics step along with a
 * constant spin. Tapping "Button" opens the panel and disables buttonsSprites, and
 * "ExitCodeButton" re-enables them and closes it. Digits tapped on the panel are appended to
 * currentCode and checked by LevelConditionToFinish, and a match opens the door.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa
{	
	public class LevelController83 : ILevelController
	{	
		public LevelInfoGame levelInfoGame;
		public DoorController doorController;
		public TouchController touchController;
		public DataController dataController;
		public CodePanel codePanel;

		[SerializeField][Tooltip("Reference to Rigidbody2D component of the ball game object")]
		private Rigidbody2D m_flyObject;
		[SerializeField, Range(0.2f, 2f)]
		private float moveSpeedModifier = 0.2f;
		public Collider2D[] buttonsSprites;
		[SerializeField]
		private List<GameObject> l_objectsOff = new List<GameObject>();
		public string correctCode = "21";
		/// <summary>
		/// A tapped digit equal to this clears currentCode before being appended, so entry restarts
		/// from that digit.
		/// </summary>
		public string firstNumber = string.Empty;
		public string currentCode = string.Empty;

		private bool canOpenDoor;
		private Level6ButtonInfo buttonInfo;
		//common variables
		private bool b_loadScene;
		private float dirX;
		private float dirY;

		private void Update ()
		{
			dirX = Input.acceleration.x * moveSpeedModifier;
			dirY = Input.acceleration.y * moveSpeedModifier;
		}

		private void FixedUpdate ()
		{
			// The tilt term is added to the existing velocity rather than replacing it, so speed
			// keeps growing while the device stays tilted.
			m_flyObject.velocity = new Vector2(m_flyObject.velocity.x + dirX, m_flyObject.velocity.y + dirY);
			m_flyObject.AddTorque(0.1f);
		}

		public override void LevelConditionToFinish ()
		{
			// With correctCode "21", taps "2" then "1" give "21" and finish once, since
			// canOpenDoor blocks repeats; taps "3" then "3" give "33", which fails the second
			// check and clears the entry.
			if (currentCode.Length >= correctCode.Length && currentCode == correctCode && !canOpenDoor) 
			{
				canOpenDoor = true;
				codePanel.RightTap ();
				LevelFinish ();
			}
			if (currentCode.Length == correctCode.Length && currentCode != correctCode) 
			{
				codePanel.WronTap ();
				currentCode = string.Empty;
			}
		}

		public override void LevelFinish ()
		{
			for (int i = 0; i < buttonsSprites.Length; i++) 
			{
				buttonsSprites [i].enabled = false;
			}
			l_objectsOff.ForEach(p => p.SetActive(false));
			doorController.OpenDoor ();
		}

		public override void LevelImplementation ()
		{
		
		}

		public override void LoadNextLevel ()
		{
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
				GetComponent<GameController>().f_LoadNextSceneOrReload("Level"+levelInfoGame.currentNameScene);
			}
		}

		public override void ReloadLevelIfLose ()
		{
		}

		public override void ResetObject (GameObject obj)
		{
			// A digit highlight lasts only until reset: the sprite enabled on tap is hidden here
			// and the button reference is dropped.
			if (buttonInfo != null)
			{
				obj.GetComponent<SpriteRenderer> ().enabled = false;
				buttonInfo = null;
			}
		}

		public override void StartLevel ()
		{
			currentCode = string.Empty;
			canOpenDoor = false;
			b_loadScene = false;
		}

		public override void SwipeObject (GameObject obj)
		{

		}

		public override void TapObject (GameObject obj)
		{
			// The digit check uses the component on touchController.questItem, while the digit and
			// the sprite come from obj itself.
			buttonInfo = touchController.questItem.GetComponent<Level6ButtonInfo>();

			if (buttonInfo != null)
			{
				if (obj.GetComponent<Level6ButtonInfo> ().num == firstNumber) 
				{
					currentCode = string.Empty;
				}
				obj.GetComponent<SpriteRenderer> ().enabled = true;
				currentCode += obj.GetComponent<Level6ButtonInfo>().num;
				LevelConditionToFinish ();
			}
			if (obj.name == "Button") 
			{
				for (int i = 0; i < buttonsSprites.Length; i++) 
				{
					buttonsSprites [i].enabled = false;
				}
				codePanel.OpenCodePanel ();
			}
			if (obj.name == "ExitCodeButton") 
			{
				for (int i = 0; i < buttonsSprites.Length; i++) 
				{
					buttonsSprites [i].enabled = true;
				}
				codePanel.CloseCodePanel ();
			}
		}
	}
}
