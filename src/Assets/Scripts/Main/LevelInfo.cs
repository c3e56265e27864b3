using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Кнопка уровня в списке уровней меню
	/// </summary>
	public class LevelInfo : MonoBehaviour
	{
		public int level;
		public GameObject levelNumberObj;
		public GameObject zamokImage;
		public bool isComplete;
		public Sprite completeSprite;

		public void OpenLevel()
		{
			LevelManager.Instance.selectedLevel = level;
			MenuController.Instance.LoadLevel(level);
		}
	}
}
