/*
 * Wraps single PlayerPrefs keys as static properties so callers use them by name. Each getter
 * returns its given default while the key is absent. Setters change PlayerPrefs only in memory;
 * writing to disk waits for a PlayerPrefs.Save elsewhere, which LocalizationManager makes after
 * setting the language.
 */
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Сохранения игры через PlayerPrefs
	/// </summary>
	public static class SavePrefs
	{
		public const string exitTimeKey = "ExitTime";
		public const string lastBonusGetTimeKey = "LastBonusGetTime";

		public static int GetLanguage
		{
			// Reads 0 until LocalizationManager stores a code from its language file.
			get { return PlayerPrefs.GetInt("Language", 0); }
			set { PlayerPrefs.SetInt("Language", value); }
		}

		public static string ExitTime
		{
			// An empty string means no exit time is stored; LevelController45 sets it back to
			// empty before it loads a scene.
			get { return PlayerPrefs.GetString(exitTimeKey, string.Empty); }
			set { PlayerPrefs.SetString(exitTimeKey, value); }
		}

		public static float CurrentTimeBeforeUse
		{
			get { return PlayerPrefs.GetFloat("CurrentTimeBeforeUse", 0f); }
			set { PlayerPrefs.SetFloat("CurrentTimeBeforeUse", value); }
		}

		public static float AchieveTimerCount
		{
			get { return PlayerPrefs.GetFloat("AchieveTimerCount", 0f); }
			set { PlayerPrefs.SetFloat("AchieveTimerCount", value); }
		}

		public static float TimeForOpenDoor
		{
			get { return PlayerPrefs.GetFloat("TimeForOpenDoor", 0f); }
			set { PlayerPrefs.SetFloat("TimeForOpenDoor", value); }
		}

		public static int IsShareShown
		{
			get { return PlayerPrefs.GetInt("IsShareShown", 0); }
			set { PlayerPrefs.SetInt("IsShareShown", value); }
		}

		public static string GetRateGold
		{
			// This key and GetInviteGold default to the text "NO" rather than an empty string, so
			// callers must compare against that text.
			get { return PlayerPrefs.GetString("GetRateGold", "NO"); }
			set { PlayerPrefs.SetString("GetRateGold", value); }
		}

		public static string GetInviteGold
		{
			get { return PlayerPrefs.GetString("GetInviteGold", "NO"); }
			set { PlayerPrefs.SetString("GetInviteGold", value); }
		}

		public static string LastBonusGetTime
		{
			get { return PlayerPrefs.GetString(lastBonusGetTimeKey, string.Empty); }
			set { PlayerPrefs.SetString(lastBonusGetTimeKey, value); }
		}

		/// <summary>
		/// Like the other int keys, this starts at 0 when never set; what the numbers mean is left
		/// to the code that sets them.
		/// </summary>
		public static int DateCount
		{
			get { return PlayerPrefs.GetInt("DateCount", 0); }
			set { PlayerPrefs.SetInt("DateCount", value); }
		}

		public static int IsFinish100Levels
		{
			get { return PlayerPrefs.GetInt("IsFinish100Levels", 0); }
			set { PlayerPrefs.SetInt("IsFinish100Levels", value); }
		}
	}
}
