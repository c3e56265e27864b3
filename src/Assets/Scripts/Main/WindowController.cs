/*
 * Shows one window of a list and hides all the others. Menu windows switch through fSwitchWindow
 * and level windows through fSwitchWindowGame. The game switch also pauses the level's time
 * whenever any index other than 0 is shown.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa
{
	/// <summary>
	/// Переключение окон меню и окон уровня
	/// </summary>
	public class WindowController : MonoBehaviour
	{
		public List<GameObject> windows = new List<GameObject>();        // Окна меню
		public List<GameObject> gameWindows = new List<GameObject>();    // Окна уровня

		public GameController gameController;
		public ILevelController levelController;
		public Button openDoorButton;
		public GameObject timePanel;
		public Text timeText;
		public GameObject timeMiniGamesPanel;
		public Text textTimeMiniGames;
		public Image moveTimeIamge;
		public Image time_gradient_dynamic;
		public GameObject infiniteImageObj;

		public void fSwitchWindow(int index)
		{
			Switch(windows, index);
		}

		public void fSwitchWindowGame(int index)
		{
			Switch(gameWindows, index);
			if (gameController != null)
			{
				gameController.pauseTime = index != 0;
			}
		}

		/// <summary>
		/// An index outside the list hides every window, so -1 closes them all; for level windows
		/// that also pauses time, since -1 is not 0. Null entries are skipped.
		/// </summary>
		private static void Switch(List<GameObject> list, int index)
		{
			for (int i = 0; i < list.Count; i++)
			{
				if (list[i] != null)
				{
					list[i].SetActive(i == index);
				}
			}
		}
	}
}
