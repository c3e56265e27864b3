/*
 * Slides a level 72 object to its end position and lights its sprite when the swipe matches its
 * required direction, and records its enum value in the controller's tap list. Every collider in
 * the controller's list is disabled during the move and re-enabled after 0.4 seconds, and then the
 * controller checks the finish condition.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace DraleRa {
	public class Level72ObjectInfo : MonoBehaviour {
		#region private fields
		/// <summary>
		/// Appended to the controller's l_tapCounter on a correct swipe, so the list's order
		/// follows the order in which objects were solved.
		/// </summary>
		public Level72Counter m_level72Enum;
		[SerializeField] private SwipeDirection m_swipeDirection;
		[SerializeField] private SpriteRenderer m_lightSpriteRend;
		[SerializeField] private Vector3 m_endPos;
		[SerializeField] private LevelController72 m_levelcontroller72;
		Vector3 m_startPos;
		#endregion
		#region public fields
		#endregion
		#region public methods
		void Start() {
			m_startPos = transform.localPosition;
		}

		public void f_MoveObject(SwipeDirection dir) {

			StartCoroutine (EnumMoveObject(dir));

		}
		private IEnumerator EnumMoveObject(SwipeDirection direct) {
			
			m_levelcontroller72.l_level72ObjInfo.ForEach (delegate(Level72ObjectInfo p) {
				p.GetComponent<BoxCollider2D>().enabled = false;
			});

			// Each branch acts only when the swipe equals m_swipeDirection. A wrong direction
			// leaves the object and the list unchanged but still goes through the wait and the
			// finish check.
			if(direct == SwipeDirection.Down) {
				if(direct == m_swipeDirection) {
					transform.DOLocalMove (m_endPos, 0.3f).OnComplete (delegate() {
						m_lightSpriteRend.enabled = true;
					});
					m_levelcontroller72.l_tapCounter.Add(m_level72Enum); 
				}
			} else if(direct == SwipeDirection.Up) {
				if(direct == m_swipeDirection) {
					transform.DOLocalMove (m_endPos, 0.3f).OnComplete(delegate() {
						m_lightSpriteRend.enabled = true;
					});
					m_levelcontroller72.l_tapCounter.Add(m_level72Enum);
				}
			} else if(direct == SwipeDirection.Left) {
				if(direct == m_swipeDirection) {
					transform.DOLocalMove (m_endPos, 0.3f).OnComplete(delegate() {
						m_lightSpriteRend.enabled = true;
					});
					m_levelcontroller72.l_tapCounter.Add(m_level72Enum);
				}
			} else if(direct == SwipeDirection.Right) {
				if(direct == m_swipeDirection) {
					transform.DOLocalMove (m_endPos, 0.3f).OnComplete(delegate() {
						m_lightSpriteRend.enabled = true;
					});
					m_levelcontroller72.l_tapCounter.Add(m_level72Enum);
				}
			}

			// The 0.4-second wait outlasts the 0.3-second tween, so colliders come back after the
			// light sprite is shown.
			yield return new WaitForSeconds (0.4f);

			m_levelcontroller72.l_level72ObjInfo.ForEach (delegate(Level72ObjectInfo p) {
				p.GetComponent<BoxCollider2D>().enabled = true;
			});

			m_levelcontroller72.LevelConditionToFinish ();
		}

		/// <summary>
		/// The light is hidden at once, before the half-second return tween starts.
		/// </summary>
		public void f_MoveObjectBack() {
			m_lightSpriteRend.enabled = false;
			transform.DOLocalMove (m_startPos, 0.5f);
		}

		public void f_TurnOffLightSprRend() {
			m_lightSpriteRend.enabled = false;
		}

		#endregion
		#region private methods
		#endregion

		public enum Level72Counter {
			First,
			Second,
			Third,
			Fourth
		}
	}
}
