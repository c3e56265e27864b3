namespace DraleRa
{
	using UnityEngine;

	/// <summary>The board of buttons of room 85: a tap on its handle opens or closes it.</summary>
	public class Level85ButtonBoard : MonoBehaviour
	{
		[SerializeField]
		private GameObject m_board;

		public void f_OpenCloseBoard()
		{
			m_board.SetActive(!m_board.activeSelf);
		}

		public void f_CloseBoard()
		{
			m_board.SetActive(false);
		}
	}
}
