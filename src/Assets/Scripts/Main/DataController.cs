/*
 * Holds the player's gold, purchase flags and per-level shop purchases in one GameData object. It
 * is read from GameData.xml under persistentDataPath in Awake, or lazily on first access. Every
 * property setter, OnDestroy and OnApplicationQuit rewrite the whole file. gameInfoData returns
 * the live list, so edits made through it reach disk only with the next Save.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Данные игрока: золото, покупки магазина и покупки по уровням, в файле GameData.xml
	/// </summary>
	public class DataController : MonoBehaviour
	{
		[System.Serializable]
		public class GameData
		{
			public int goldCount;
			public bool advicesBuy;
			public bool guidesBuy;
			public bool mastersBuy;
			public bool timeFreeze;
			public List<GameInfoShopData> gameInfoData = new List<GameInfoShopData>();
		}

		private GameData data;

		private GameData Data
		{
			get
			{
				// The lazy load covers reads that come before this component's Awake, such as from
				// another object's Awake.
				if (data == null)
				{
					Load();
				}
				return data;
			}
		}

		public int GoldCount { get { return Data.goldCount; } set { Data.goldCount = value; Save(); } }
		public bool AdvicesBuyBool { get { return Data.advicesBuy; } set { Data.advicesBuy = value; Save(); } }
		public bool GuidesBuyBool { get { return Data.guidesBuy; } set { Data.guidesBuy = value; Save(); } }
		public bool MastersBuyBool { get { return Data.mastersBuy; } set { Data.mastersBuy = value; Save(); } }
		public bool TimeFreezeBool { get { return Data.timeFreeze; } set { Data.timeFreeze = value; Save(); } }
		public List<GameInfoShopData> gameInfoData { get { return Data.gameInfoData; } }

		private static string FilePath
		{
			get { return Path.Combine(Application.persistentDataPath, "GameData.xml"); }
		}

		void Awake()
		{
			Load();
		}

		void OnDestroy()
		{
			Save();
		}

		void OnApplicationQuit()
		{
			Save();
		}

		private void Load()
		{
			// A missing file leaves the defaults: 0 gold, every flag false and an empty list; if
			// Deserialize throws, data keeps these defaults and the exception leaves Load.
			data = new GameData();
			if (File.Exists(FilePath))
			{
				using (var stream = File.OpenRead(FilePath))
				{
					data = (GameData)new XmlSerializer(typeof(GameData)).Deserialize(stream);
				}
			}
		}

		public void Save()
		{
			using (var stream = File.Create(FilePath))
			{
				// File.Create empties an existing file before writing; using Data rather than data
				// loads the file first if nothing was loaded yet.
				new XmlSerializer(typeof(GameData)).Serialize(stream, Data);
			}
		}
	}
}
