/*
 * Remembers whether the game has started before. The constructor reads the isStart key into
 * properties, IsFirstStart changes only the value in memory, and SaveDataProperties writes it back
 * as 1 or 0.
 */
using UnityEngine;

namespace Deploy
{
	/// <summary>
	/// Признак первого запуска игры
	/// </summary>
	public class SaveData
	{
		[System.Serializable]
		public class Properties
		{
			public bool isStart;
		}

		public static SaveData instance = new SaveData();

		public Properties properties = new Properties();

		public bool IsFirstStart
		{
			get { return properties.isStart; }
			set { properties.isStart = value; }
		}

		public void SaveDataProperties()
		{
			PlayerPrefs.SetInt("isStart", properties.isStart ? 1 : 0);
			PlayerPrefs.Save();
		}

		public SaveData()
		{
			properties.isStart = PlayerPrefs.GetInt("isStart", 0) == 1;
		}
	}
}
