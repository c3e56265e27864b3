using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Окно выхода из игры по кнопке "назад"
	/// </summary>
	public class ExitGameController : MonoBehaviour
	{
		public static ExitGameController Instance;

		public GameObject exitPopUp;

		void Awake()
		{
			Instance = this;
		}

		public void ShowExitPopUp()
		{
			exitPopUp.SetActive(true);
		}
	}
}
