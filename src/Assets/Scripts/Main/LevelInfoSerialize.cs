using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Для сохранения информации о товарах которые купил игрок
	/// </summary>
	[System.Serializable]
	public class LevelInfoSerialize
	{
		public bool boughtHint;
		public bool boughtGuide;
		public bool boughtMagic;
	}
}
