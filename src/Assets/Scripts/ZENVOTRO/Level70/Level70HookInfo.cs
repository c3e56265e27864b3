/*
 * When b_canSwipe is true, tweens the hook top to local Y zero over 0.4 seconds, then shows the
 * hint object if one is assigned.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa {
	public class Level70HookInfo : MonoBehaviour {
		#region private fields
 
		[SerializeField] private GameObject m_hint;
		[SerializeField] private Transform m_hookTop;

		#endregion
		#region public fields
		public bool b_canSwipe = true;

		#endregion
		#region public methods

		public void f_SwipeMoveObject() {
			if(b_canSwipe) {
				m_hookTop.DOLocalMoveY(0, 0.4f).OnComplete(delegate() {
					if(m_hint != null){
						m_hint.SetActive (true);
					}
				});
			}
		}
		#endregion
		#region private methods
		#endregion
	}
}
