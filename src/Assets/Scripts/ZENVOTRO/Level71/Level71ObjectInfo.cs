/*
 * Moves one level 71 object toward one of four preset points and checks the swipe against the
 * object's required direction. The level controller holds the shared object list and a win
 * counter. A correct swipe raises the counter and enables the next object's collider. A wrong
 * swipe resets the counter and sends every object back to its start.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace DraleRa {
	public class Level71ObjectInfo : MonoBehaviour {
		#region private fields

		[SerializeField] private Transform m_pointLeft;
		[SerializeField] private Transform m_pointRight;
		[SerializeField] private Transform m_pointUp;
		[SerializeField] private Transform m_pointDown;
		[SerializeField] private SwipeDirection m_swipeDirection;
		[SerializeField] private LevelController71 m_levelcontroller;

		/// <summary>
		/// Captured in Start so that f_MoveObjectToStartPos can tween back to where the object was
		/// placed in the scene.
		/// </summary>
		Vector3 m_startPos;
		#endregion
		#region public fields
		#endregion
		#region public methods

		void Start() {
			m_startPos = transform.localPosition;
		}

		public void f_MoveObject(SwipeDirection direction) {

			StartCoroutine (EnumMoveObject (direction));

		}
		private IEnumerator EnumMoveObject(SwipeDirection direction) {

			if(SoundController.Instance != null) {
				SoundController.Instance.PlayMainSound(16);
			}

			// All colliders in the list are disabled first, so no object takes another swipe until
			// the outcome below enables one again.
			m_levelcontroller.l_level71ObjectInfo.ForEach (delegate(Level71ObjectInfo p) {
				p.GetComponent<BoxCollider2D>().enabled = false;
			});

			if(direction == SwipeDirection.Down) {
				transform.DOLocalMove (m_pointDown.localPosition, 2);
			} else if(direction == SwipeDirection.Up) {
				transform.DOLocalMove (m_pointUp.localPosition, 2);
			} else if(direction == SwipeDirection.Left) {
				transform.DOLocalMove (m_pointLeft.localPosition, 2);
			} else if(direction == SwipeDirection.Right) {
				transform.DOLocalMove (m_pointRight.localPosition, 2);
			}

			// The outcome is judged after half a second of the two-second tween, and the move
			// already started goes on whatever the result.
			yield return new WaitForSeconds (0.5f);

			if (direction == m_swipeDirection) {

				m_levelcontroller.m_winCounter++;

				// After, for example, two correct swipes the counter is 2 and indexes the third
				// object. Once it reaches the list count there is no next index, so this branch
				// uses a fixed one.
				if(m_levelcontroller.m_winCounter >= m_levelcontroller.l_level71ObjectInfo.Count){ // go last
					m_levelcontroller.l_level71ObjectInfo [3].GetComponent<BoxCollider2D>().enabled = true;
				} else {
					m_levelcontroller.l_level71ObjectInfo [m_levelcontroller.m_winCounter].GetComponent<BoxCollider2D>().enabled = true;
				}

				m_levelcontroller.LevelConditionToFinish ();

			} else {
				m_levelcontroller.m_winCounter = 0;
				m_levelcontroller.f_MoveAllObjectsToStartPos ();
				// The counter was just reset to 0, so only the first object in the list can be
				// swiped again.
				m_levelcontroller.l_level71ObjectInfo [m_levelcontroller.m_winCounter].GetComponent<BoxCollider2D>().enabled = true;
			}

		}

		public void f_MoveObjectToStartPos() {
			if(SoundController.Instance != null) {
				SoundController.Instance.PlayMainSound(16);
			}
			transform.DOLocalMove (m_startPos, 2);
		}
		public void f_MoveObjectIfSkipLevel() {
			if(m_swipeDirection == SwipeDirection.Down) {
				transform.DOLocalMove(m_pointDown.localPosition, 2);
			} else if(m_swipeDirection == SwipeDirection.Up) {
				transform.DOLocalMove(m_pointUp.localPosition, 2);
			} else if(m_swipeDirection == SwipeDirection.Left) {
				transform.DOLocalMove(m_pointLeft.localPosition, 2);
			} else if(m_swipeDirection == SwipeDirection.Right) {
				transform.DOLocalMove(m_pointRight.localPosition, 2);
			}
		}

		#endregion
		#region private methods
		#endregion
	}
}
