using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Панель ввода кода: показывает и прячет себя и правильный или неправильный ввод (код проверяет уровень)
	/// </summary>
	public class CodePanel : MonoBehaviour
	{
		public GameObject panel;
		public GameObject rightObj;
		public GameObject wrongObj;

		public void OpenCodePanel()
		{
			panel.SetActive(true);
			rightObj.SetActive(false);
			wrongObj.SetActive(false);
		}

		public void CloseCodePanel()
		{
			panel.SetActive(false);
		}

		public void RightTap()
		{
			rightObj.SetActive(true);
			wrongObj.SetActive(false);
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayOtherSound(23);
			}
		}

		public void WronTap()
		{
			wrongObj.SetActive(true);
			rightObj.SetActive(false);
			if (SoundController.Instance != null)
			{
				SoundController.Instance.PlayOtherSound(21);
			}
		}
	}
}
