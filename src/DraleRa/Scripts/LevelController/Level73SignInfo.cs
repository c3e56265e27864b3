/*
 * Links signs into a chain where each sign points to a next and a previous sign. Stepping forward
 * or back turns off this sign's collider and turns on the neighbour's collider.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class Level73SignInfo : MonoBehaviour
	{
		public enum RotateInfo
		{
			Left,
			Right
		}

		public RotateInfo m_rotateInfo;

		public bool b_lastObject;

		public int currentCount;

		[SerializeField]
		private Level73SignInfo m_signInfoNext;

		[SerializeField]
		private Level73SignInfo m_signInfoBack;

		[SerializeField]
		private Collider2D m_ownCollider;

		public void f_GoToNextRotateObj()
		{
			m_ownCollider.enabled = false;
			m_signInfoNext.m_ownCollider.enabled = true;
		}

		public void f_GoToBackRotateObj()
		{
			m_ownCollider.enabled = false;
			m_signInfoBack.m_ownCollider.enabled = true;
			// Going back also tweens the previous sign to a local z rotation of 3 degrees over 0.1
			// seconds.
			m_signInfoBack.transform.DOLocalRotate(new Vector3(0f, 0f, 3f), 0.1f);
		}

		public void f_StopRotateObj()
		{
		}
	}
}
