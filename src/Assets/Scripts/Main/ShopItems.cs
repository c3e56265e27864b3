using UnityEngine;

namespace DraleRa
{
	/// <summary>
	/// Товары магазина, в порядке itemGameShopList
	/// </summary>
	public enum ShopItems
	{
		Advise,
		Guide,
		Master,
		Time30,
		TimeX2,
		TimeEndless
	}

	/// <summary>
	/// Покупки магазина на одном уровне
	/// </summary>
	[System.Serializable]
	public class GameInfoShopData
	{
		public int levelNum;
		public bool isboughtAdvise;
		public bool isboughtGuide;
		public bool isboughtMaster;
		public bool isBoughtTime30;
		public bool isBoughtTimeX2;
		public bool isBoughtTimeEndless;
	}

	/// <summary>
	/// Спрайты и панели для смены вкладок магазина
	/// </summary>
	[System.Serializable]
	public class ImageStruct
	{
		public Sprite activeSprite;
		public Sprite defaultSprite;
		public GameObject gameShopPanel;
		public GameObject realShopPanel;
	}
}
