/*
 * Shows a linked board object and switches off this object's own collider when f_OpenBoard is
 * called.
 */
using UnityEngine;

namespace DraleRa
{
	public class Level78ButtonInfo : MonoBehaviour 
	{
		[SerializeField]
		private GameObject m_board;
        [SerializeField]
        private Collider2D m_colliderOwn;

        public void f_OpenBoard()
        {
            m_board.SetActive(true);
            m_colliderOwn.enabled = false;
        }


	}
}
