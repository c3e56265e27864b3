/*
 * Palette button for LevelController78: a tap makes its colour the controller's current colour and
 * hides its sprite, but a tap while it is active and already current shows the sprite again,
 * resets the cells painted in that colour and returns the selection to None and white.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level78ColorButtonInfo : MonoBehaviour
    {
		public enum ColorInfo 
		{
			None,
			Blue,
			Green,
			Yellow,
			Red,
			Violet,
			Orange
		}

		public ColorInfo m_colorInfo;
		public Color m_color;
		[HideInInspector]
		public bool b_isActive;

		[SerializeField]
		private LevelController78 m_levelController;
		[SerializeField]
		private SpriteRenderer m_spriteRend;

		/// <summary>
		/// Shows the sprite; the controller calls this on all palette buttons before the tapped one
		/// updates.
		/// </summary>
		public void f_SpriteOff()
		{
			m_spriteRend.enabled = true;
		}

		public void f_SetColorSettings()
		{
			if(!b_isActive) 
			{
				
				b_isActive = true;
				m_spriteRend.enabled = false;

				m_levelController.m_currentCollor = m_color;
				m_levelController.m_currentColorInfo = m_colorInfo;

			}
			else if(m_levelController.m_currentColorInfo == m_colorInfo) 
			{
				m_spriteRend.enabled = true;

				b_isActive = false;
				m_levelController.f_DeleteCurrentTapList(m_colorInfo);
				m_levelController.m_currentWinListCount = 0;
				m_levelController.m_currentCollor = Color.white;
				m_levelController.m_currentColorInfo = ColorInfo.None;
			}
			else 
			{
				m_spriteRend.enabled = false;
				b_isActive = true;
				m_levelController.m_currentCollor = m_color;
				m_levelController.m_currentColorInfo = m_colorInfo;

			}

			

		}
    }
}
