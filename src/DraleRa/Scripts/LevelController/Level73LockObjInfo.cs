/*
 * Unlocks the main mechanism by turning off the collider under the picture and then activating the
 * mechanism object.
 */
using UnityEngine;

namespace DraleRa
{
	public class Level73LockObjInfo : MonoBehaviour
	{
		[SerializeField]
		private Collider2D m_underPictureCollider;

		[SerializeField]
		private GameObject m_mainMechanizm;

		public void f_OpenMechanizm()
		{
			m_underPictureCollider.enabled = false;
			m_mainMechanizm.SetActive(true);
		}
	}
}
