/*
 * When the knife is used, fades the picture out over one second and passes touch input from the
 * picture's collider to the one beneath it at once, before the fade ends.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
	public class Level73PictureInfo : MonoBehaviour
	{
		[SerializeField]
		private SpriteRenderer m_pictureSprRend;

		[SerializeField]
		private Collider2D m_pictureCollider;

		[SerializeField]
		private Collider2D m_underPictureCollider;

		public void f_UseKnife()
		{
			m_pictureSprRend.DOFade(0f, 1f);
			m_pictureCollider.enabled = false;
			m_underPictureCollider.enabled = true;
		}
	}
}
