using UnityEngine;
using UnityEngine.UI;

namespace DraleRa
{
	/// <summary>
	/// Класс для смены активного спрайта при покупке другого типа(не на полную версию) 
	/// Пример(покупка дверь затем подсказку или наставления,чтобы не активны были,так как уже открыта дверь)
	/// </summary>
	public class GameShopImageChange : MonoBehaviour
	{
		public ImageStruct m_imageStruct;						// Для смены картинок на двух подарках

		public Image m_ImageHint;                               // Картинка подсказки изначально
		public Image m_ImageGuide;                              // Картинка наставления изначально
		public Image m_ImageMagic;                              // Картинка двери изначально

		public void f_GameHintOpen()
		{
			m_ImageHint.sprite = m_imageStruct.activeSprite;
			m_ImageGuide.sprite = m_imageStruct.defaultSprite;
			m_ImageMagic.sprite = m_imageStruct.defaultSprite;
		}

		public void f_GameGuideOpen()
		{
			m_ImageHint.sprite = m_imageStruct.defaultSprite;
			m_ImageGuide.sprite = m_imageStruct.activeSprite;
			m_ImageMagic.sprite = m_imageStruct.defaultSprite;
		}

		public void f_GameMagicOpen()
		{
			m_ImageHint.sprite = m_imageStruct.defaultSprite;
			m_ImageGuide.sprite = m_imageStruct.defaultSprite;
			m_ImageMagic.sprite = m_imageStruct.activeSprite;
		}
	}
}
