using UnityEngine;
using System;
using UnityEngine.UI;


namespace DraleRa {
    [ExecuteInEditMode]
    public class DailyBonusItem : MonoBehaviour {
        //Bonus item block
        public BonusItem bonusItem;
        //Bonus item

		//DailyBonusController for refrencing
		private DailyBonusController dailyBonusController;

		private void OnEnable()
		{
		}

		//Method for controlling kind of things for the gift
		public void SetInfo(DailyBonusController controller, int status = 0)
		{
			this.dailyBonusController = controller;

			switch (status)
			{
				case 0:
					//0 - not received
					this.Status0();
					break;
				case 1:
					//1 - currently you can receive bonus
					this.Status1();
					break;
				default:
					//2 - already received
					this.Status2();
					break;
			}
		}

		//getting gift
		public void GetDailyBonus()
		{
			this.dailyBonusController.GetBonus(this.bonusItem.numOfCoins);
		}

		//Block of showing images when you get gift
		private void Status0()
		{
			this.bonusItem.isReieveBool = false;
		}

		private void Status1()
		{
			this.bonusItem.isReieveBool = false;
			this.GetDailyBonus();
		}

		private void Status2()
		{
			this.bonusItem.objAppearIfRecieveBonus.SetActive(true);
			this.bonusItem.isReieveBool = true;
		}
		//End block of showing info
	}

	[Serializable]
	public class BonusItem
	{
		public int numOfCoins;
		public Image changeImage;
		public GameObject objAppearIfRecieveBonus;
		public bool isReieveBool;
	}

}
