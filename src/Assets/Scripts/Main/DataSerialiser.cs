/*
 * Keeps a list of per-level completion records in name.xml under persistentDataPath. Load returns
 * an empty serialiser when the file is missing and records the name that Save writes back to.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Прогресс уровней в файле persistentDataPath
	/// </summary>
	public class DataSerialiser
	{
		public List<DataHolder> recipeData = new List<DataHolder>();

		/// <summary>
		/// This field stays out of the XML, which is why Load sets it after deserializing; without
		/// it Save would not know the file name.
		/// </summary>
		[XmlIgnore]
		public string fileName;

		private static string PathOf(string name)
		{
			return Path.Combine(Application.persistentDataPath, name + ".xml");
		}

		public static DataSerialiser Load(string name)
		{
			DataSerialiser serialiser = new DataSerialiser();
			if (File.Exists(PathOf(name)))
			{
				using (var stream = File.OpenRead(PathOf(name)))
				{
					serialiser = (DataSerialiser)new XmlSerializer(typeof(DataSerialiser)).Deserialize(stream);
				}
			}
			serialiser.fileName = name;
			return serialiser;
		}

		public void Save()
		{
			using (var stream = File.Create(PathOf(fileName)))
			{
				new XmlSerializer(typeof(DataSerialiser)).Serialize(stream, this);
			}
		}
	}

	[System.Serializable]
	public class DataHolder
	{
		public int levelIndex;
		public bool isComplete;
	}
}
