/*
 * Runs a level where the player drags a plate up to a hook, which reveals number buttons, and then
 * taps a code. TapObject appends each tapped digit to currentCode and calls
 * LevelConditionToFinish. On a match the level finishes; a wrong entry of full length is cleared.
 * LevelFinish disables the buttons, lowers the plate and opens the door only when that tween ends.
 * TapSwipedObject remembers a dragged plate, ResetSwipedObject checks it against the hook on
 * release, and an up swipe sends the plate back down.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
namespace DraleRa
{
	public class LevelController70 : ILevelController {

		#region Field
		public LevelInfoGame 		levelInfoGame;
		public DoorController 		doorController;
		public TouchController	 	touchController;
		public DataController		dataController;

		[SerializeField] private Level70HookInfo m_level70HookInfo;
		[SerializeField] private Transform m_plate;
		[SerializeField] private GameObject m_buttons;
		[SerializeField] private Collider2D m_hookObjectCollider;
		[SerializeField] private GameObject m_hintObj;

		bool						b_loadScene;
		private Level70PlateInfo m_level70PlateInfo;
		/// <summary>
		/// Compared with currentCode; its length sets how many taps make one attempt.
		/// </summary>
		public string		correctCode = "21";
		/// <summary>
		/// A tapped digit equal to this clears the entry before it is appended, so that digit
		/// always starts a new attempt.
		/// </summary>
		public string	   firstNumber = string.Empty;
		public string	   currentCode = string.Empty;
		public Collider2D[] buttonsCollidersOff;
		private bool 				canOpenDoor;
		/// <summary>
		/// Last tapped button, kept so that ResetObject can hide its highlight.
		/// </summary>
		private Level6ButtonInfo 	m_level6ButtonInfo;
		#endregion

		#region ILEVELCONTROLLER METHOD

		public override void		LevelConditionToFinish()
		{
			// Taps "2" then "1" build "21", which matches and finishes the level.
			if(currentCode.Length >= correctCode.Length && currentCode == correctCode)
			{
				canOpenDoor = true;
				LevelFinish();
			}
			// A wrong full-length entry such as "12" is emptied, so the next tap starts over and
			// currentCode never grows past the code's length.
			if(currentCode.Length == correctCode.Length && currentCode != correctCode)
			{
				currentCode = string.Empty;
			}
		}

		public override void		LevelFinish()
		{
			for (int i = 0; i < buttonsCollidersOff.Length; i++) {
				buttonsCollidersOff [i].enabled = false;
			}

			m_hintObj.SetActive (false);

			// The door opens only after the plate finishes its 0.8 second move down to -3.9.
			m_plate.DOLocalMoveY(-3.90f, 0.8f).OnComplete(delegate () {
				doorController.OpenDoor();
			});
		}


		public override void		LevelImplementation()
		{
		}

		public override void		LoadNextLevel()
		{
			if(!b_loadScene)
			{
				b_loadScene = true;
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
				// Turns off the door collider so the door cannot fire LoadNextLevel while the
				// reload is in progress.
				doorController.doorCollider.enabled = false;
				dataController.Save();
				SavePrefs.ExitTime = string.Empty;
				this.GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));			
			}
			
		}

		public override void 		ReloadLevelIfLose()
		{

		}
			
		public override void		ResetObject(GameObject obj)
		{
			// Hides the sprite that TapObject turned on and forgets the button; it does nothing
			// when no button is remembered.
			if(m_level6ButtonInfo != null) {
				obj.GetComponent<SpriteRenderer>().enabled = false;
				m_level6ButtonInfo = null;
			}
		}

		public override void		StartLevel()
		{
			b_loadScene = false;
			currentCode = string.Empty;
		}

		public override void		SwipeObject(GameObject obj)
		{
			Level70HookInfo hookInfo = obj.GetComponent<Level70HookInfo>();
			Level70PlateInfo plateInfo = obj.GetComponent<Level70PlateInfo>();

			if(hookInfo != null) {
				// Any of the three downward directions moves the hook.
				if(touchController.IsSwiping(SwipeDirection.Down) 
					|| touchController.IsSwiping(SwipeDirection.LeftDown)
					|| touchController.IsSwiping(SwipeDirection.RightDown)) {

					hookInfo.f_SwipeMoveObject();
				}	
			}
			if(plateInfo != null) {
				if(touchController.IsSwiping(SwipeDirection.Up) 
					|| touchController.IsSwiping(SwipeDirection.LeftUp)
					|| touchController.IsSwiping(SwipeDirection.RightUp)) {
					
					// The buttons hide and the collider turns off so the plate can't be touched in
					// flight. It rises to 2.65, then falls to -3.9 over 1 second. After that,
					// dragging, hook swipes and the hook's collider are restored.
					m_buttons.SetActive(false);
					obj.GetComponent<BoxCollider2D>().enabled = false;

					obj.transform.DOLocalMoveY(2.65f, 0.4f).OnComplete(delegate () {
						obj.transform.DOLocalMoveY(-3.9f, 1).OnComplete(delegate() {

							obj.GetComponent<BoxCollider2D>().enabled = true;
							obj.transform.tag = "MoveSwipedObject";
							m_level70HookInfo.b_canSwipe = true;
							m_hookObjectCollider.enabled = true;
						});
					});
					
				}
			}
		}
		  
		public override void		TapObject(GameObject obj)
		{

			// Null for anything that is not a button, so those taps do nothing.
			m_level6ButtonInfo = obj.GetComponent<Level6ButtonInfo> ();

			if(m_level6ButtonInfo != null) {
				if(m_level6ButtonInfo.num == firstNumber) {
					currentCode = string.Empty;
				}

				obj.GetComponent<SpriteRenderer> ().enabled = true;
				currentCode += m_level6ButtonInfo.num;
				LevelConditionToFinish ();
			}
		}

		public override void TapSwipedObject(GameObject obj) {
			// Remembers the plate for ResetSwipedObject; it stays null if the tapped object is not
			// a plate.
			m_level70PlateInfo = obj.GetComponent<Level70PlateInfo> ();

			if(m_level70PlateInfo != null) {


			}

		}

		public override void ResetSwipedObject(GameObject obj) {
			// Checks the hook distance once when the drag ends, then forgets the plate so that a
			// later release without a new tap does nothing.
			if(m_level70PlateInfo != null) {
				m_level70PlateInfo.CheckDistanceBetweenHookAndPlate ();
				m_level70PlateInfo = null;
			}
		}
		#endregion
	}
}
