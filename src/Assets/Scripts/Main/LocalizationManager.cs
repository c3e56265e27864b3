/*
 * Reads a language code from a text file in StreamingAssets, stores it as the saved language and
 * rebuilds the achievement list for it; a missing file only logs an error.
 */
using System.IO;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Выбор языка: файл языка в StreamingAssets хранит его код (как в AchievementsTexts)
	/// </summary>
	public class LocalizationManager : MonoBehaviour
	{
		public static LocalizationManager Instance;

		void Awake()
		{
			Instance = this;
		}

		public void LoadLocalizedText(string fileName)
		{
			string filePath = Path.Combine(Application.streamingAssetsPath, fileName);
			if (File.Exists(filePath))
			{
				// The text must be a whole number once trimmed; otherwise int.Parse throws before
				// anything is stored.
				SavePrefs.GetLanguage = int.Parse(File.ReadAllText(filePath).Trim());
				PlayerPrefs.Save();
				if (AchievementManager.Instance != null)
				{
					AchievementManager.Instance.CreateStartAchievements();
				}
			}
			else
			{
				Debug.LogError("Cannot find file! " + fileName);
			}
		}
	}
}
