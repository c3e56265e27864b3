namespace DraleRa
{
	using UnityEngine;

	/// <summary>A button of room 85's board: a tap switches it on or off and puts its place on the board in (or out of) the level's list.</summary>
	public class Level85ButtonInfo : MonoBehaviour
	{
		[SerializeField]
		private LevelController85 m_levelController;

		[SerializeField]
		private Lvl85BtnInfo m_btnInfo;

		[SerializeField]
		private SpriteRenderer m_pressedSprite;

		public bool b_isActive;

		public void f_TapedButton()
		{
			b_isActive = !b_isActive;
			m_pressedSprite.enabled = b_isActive;
			if (b_isActive)
				m_levelController.l_lvl85btnInfo.Add(m_btnInfo);
			else
				m_levelController.l_lvl85btnInfo.Remove(m_btnInfo);
		}
	}
}
