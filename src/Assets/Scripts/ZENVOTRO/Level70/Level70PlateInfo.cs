/*
 * Decides, when a plate drag ends, whether the plate reached the hook. If the plate is within 3.1
 * units while the hook object is active, it locks at y 2.25, shows the buttons and blocks hook
 * swipes. Otherwise it drops back to y -3.9, hides the buttons and lets the hook be swiped again.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa {
	public class Level70PlateInfo : MonoBehaviour {
		#region private fields

		[SerializeField] private Transform m_hook;
		[SerializeField] private Transform m_plate;
		[SerializeField] private Level70HookInfo m_level70HookInfo;
		[SerializeField] private GameObject m_buttons;
		[SerializeField] private Collider2D m_hookObjectCollider;

		#endregion
		#region public fields
		#endregion
		#region public methods
		public void CheckDistanceBetweenHookAndPlate() {

			float distance = Vector3.Distance (m_hook.localPosition, m_plate.localPosition);
			print (distance);
			if (distance < 3.1f && m_level70HookInfo.gameObject.activeSelf) {
				m_hookObjectCollider.enabled = false;
				m_buttons.SetActive (true);
				m_plate.DOLocalMove (new Vector3 (0, 2.25f, 0), 0.5f);
				m_level70HookInfo.b_canSwipe = false;
				// The tag switches the plate from drag handling to swipe handling; an up swipe in
				// LevelController70 sets it back to MoveSwipedObject.
				m_plate.transform.tag = "SwipeObject";

			} else {
				m_plate.DOLocalMove (new Vector3 (0, -3.9f, 0), 0.6f);
				m_plate.transform.tag = "MoveSwipedObject";
				m_level70HookInfo.b_canSwipe = true;
				m_buttons.SetActive (false);
				m_hookObjectCollider.enabled = true;
			}
		
		}
		#endregion
		#region private methods
		#endregion
	}
}
