using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa {
    public class ShopMenuController : MonoBehaviour
    {
        public DataController dataController;

        [SerializeField]
        [Tooltip("Для игры,в меню не устанавливать")]
        private ShopGameController shopGameController;

        //Сколько стоит и какое поведение будет
        //The structure of item to buy
        [Serializable]
        public class ItemMenuShop
        {
            //Items to sell
            public ShopItems shopItems;

            //How much does it cost
            public int goldCost;

            //Game Object that will apear after you buy item of in game menu
            public GameObject objForOpen;

            //button that will be turned off when you will buy the item
            public Button buttonOffIfBought;

            //Is this item bought
            public bool isBought;
        }

        //List of items to buy.(You can edit price)
        public List<ItemMenuShop> itemMenuShopList = new List<ItemMenuShop>();

        private void Start()
        {
            LoadShopData();
        }

        public void SetAdviseBonusDays()
        {
            ItemMenuShop item = itemMenuShopList.First(p => p.shopItems == ShopItems.Advise);
            //Если еще не покупали
            if (!item.isBought)
            {
                //Будет считаться что уже куплено
                item.isBought = true;
                item.buttonOffIfBought.interactable = false;
                item.objForOpen.SetActive(true);
                dataController.AdvicesBuyBool = true;
            }
        }

        //Проверка количества монет и выход в случае, если они не хватает
        //check if user have enough monry for buying
        //если хватает
        //if use have enough
        public void CheckGoldCount(int num)
        {
            foreach (ItemMenuShop item in itemMenuShopList.Where(item => (int)item.shopItems == num))
            {
                //если хватает то отнимаем монеты и отключаем кнопку, включаем функциональность
                //if enough
                if (dataController.GoldCount >= item.goldCost && !item.isBought)
                {
                    //sound of succesful buy
                    if(SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(22);
                    }

                    dataController.GoldCount -= item.goldCost;
                    item.isBought = true;
                    item.buttonOffIfBought.interactable = false;
                    item.objForOpen.SetActive(true);
                    switch (item.shopItems)
                    {
                        //Set up buy advice to true
                        case ShopItems.Advise:
                            dataController.AdvicesBuyBool = true;
                            if (shopGameController != null)
                            {
                                shopGameController.OpenShopItemsWhenBuyAdvices();
                            }
                            break;

                        //Set up buy guide to true
                        case ShopItems.Guide:
                            dataController.GuidesBuyBool = true;
                            if (shopGameController != null)
                            {
                                shopGameController.OpenShopItemsWhenBuyGuides();
                            }
                            break;

                        //set up buy masters to true
                        case ShopItems.Master:
                            dataController.MastersBuyBool = true;
                            if (shopGameController != null)
                            {
                                shopGameController.OpenShopItemsWhenBuyMasters();
                            }
                            break;

                        //Set up buy time to true
                        case ShopItems.TimeEndless:
                            dataController.TimeFreezeBool = true;
                            if (shopGameController != null)
                            {
                                shopGameController.OpenShopItemsWhenBuyTime();
                            }
                            break;
                    }

                }
                //если не хватает монет то включаем другой звук и возвращаем метод куда был вызван
                else
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(21);
                    }
                }
            }
        }

        //load values from player pref
        public void LoadShopData()
        {
			foreach (ItemMenuShop item in itemMenuShopList)
            {
                switch (item.shopItems)
                {
                    case ShopItems.Advise:
                        item.isBought = dataController.AdvicesBuyBool;
                        if (item.isBought)
                        {
                            item.objForOpen.SetActive(true);
                            item.buttonOffIfBought.interactable = false;
                        }
                        break;

                    case ShopItems.Guide:
                        item.isBought = dataController.GuidesBuyBool;
                        if (item.isBought)
                        {
                            item.objForOpen.SetActive(true);
                            item.buttonOffIfBought.interactable = false;
                        }
                        break;

                    case ShopItems.Master:
                        item.isBought = dataController.MastersBuyBool;
                        if (item.isBought)
                        {
                            item.objForOpen.SetActive(true);
                            item.buttonOffIfBought.interactable = false;
                        }
                        break;

                    case ShopItems.TimeEndless:
                        item.isBought = dataController.TimeFreezeBool;
                        if (item.isBought)
                        {
                            item.objForOpen.SetActive(true);
                            item.buttonOffIfBought.interactable = false;
                        }
                        break;
                }
            }
        }


        //звук перехода по страницам магазина
        //play sound of changing pages in shop
		public void ChangeShop()
		{
            if (SoundController.Instance != null) {
                SoundController.Instance.PlayOtherSound(21);
            }
		}

        public void BuyPurchase(string productName) {
            if (SoundController.Instance != null) {
                SoundController.Instance.PlayOtherSound(21);
            }

            if (Purchaser.Instance != null) {
                dataController.GoldCount += 1000;
                YAdsController.ShowToast("测试版本，内购系统未开放，免费赠送1000金币");
            }
        }
    }
}
