/*
 * Runs the in-level shop: it spends gold on items in itemGameShopList, applies their effects and
 * records purchases per scene in dataController.gameInfoData. CheckGoldCount handles a single
 * purchase chosen by the integer value of a ShopItems member. The four OpenShopItemsWhenBuy
 * methods and StartInvoke copy global bought flags from DataController onto matching list entries.
 * They then refresh visuals by showing objForOpen and hiding objectOff for every bought entry.
 * Time effects go through windowController.gameController, and only when that controller reports a
 * timed level. Awake must run before any purchase, because it looks up the LevelInfoGame used to
 * key scene records.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using System.Linq;
using System;

namespace DraleRa
{
    public class ShopGameController : MonoBehaviour
    {

        [SerializeField]
        private ShopImageControll c_shopImageControll;
        public DataController dataController;
        public WindowController windowController;
        /// <summary>
        /// Set in the inspector. It decides which of the two buttons Awake shows, and it makes
        /// every refresh loop skip list indices 0 to 2.
        /// </summary>
        [SerializeField]
        private bool levelWithTimeBool;
        private LevelInfoGame levelInfoGame;
        /// <summary>
        /// List order matters: in timed levels the first three entries are never refreshed by the
        /// loops below. Each entry needs a non-null objectOff, because purchase and refresh both
        /// call SetActive on it without a check.
        /// </summary>
        public List<ItemGameShop> itemGameShopList = new List<ItemGameShop>();
        private GameInfoShopData shopData;
        /// <summary>
        /// Carries the "no record for this scene" decision from the existence check to the branch
        /// that creates a record. It is reset to false after the record is added, so the next
        /// purchase starts clean.
        /// </summary>
        private bool notExists;
        [SerializeField]
        private GameObject showMagicButton;
        [SerializeField]
        private GameObject showEndlessTimeButton;

        /// <summary>
        /// The magic button and the endless-time button are mutually exclusive. A timed level shows
        /// the endless-time one.
        /// </summary>
        void Awake()
        {
            if (levelWithTimeBool)
            {
                showMagicButton.SetActive(false);
                showEndlessTimeButton.SetActive(true);
            }
            else
            {
                showMagicButton.SetActive(true);
                showEndlessTimeButton.SetActive(false);
            }

            // Whichever LevelInfoGame is found first supplies currentNameScene, the key for all
            // per-scene shop records.
            levelInfoGame = FindObjectOfType<LevelInfoGame>();
        }

        void Start()
        {
        }

        /// <summary>
        /// num is compared with the ShopItems value cast to int. When no entry matches, nothing
        /// happens: no sound, no gold change and no window switch. Every matching entry is
        /// processed in turn, so duplicates in the list are each charged.
        /// </summary>
        public void CheckGoldCount(int num)
        {
            foreach (ItemGameShop p in itemGameShopList.Where(p => (int)p.shopItems == num))
            {
                // A purchase needs enough gold and an entry not yet bought. For example, with 40
                // gold and a cost of 50, or with the item already owned, control goes to the else
                // branch below.
                if (dataController.GoldCount >= p.goldCost && !p.isBought)
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(22);
                    }
					// The scene record is looked up before gold is spent. When none exists, a new
					// record is created for this purchase only, holding just this item's flag.
					if (!dataController.gameInfoData.Exists(s => s.levelNum == levelInfoGame.currentNameScene))
					{
						notExists = true;
					}

					// Gold is deducted and the entry is marked bought before the effect switch
					// runs, so the switch always stores true into the record flags.
					dataController.GoldCount -= p.goldCost;
                    p.isBought = true;
                    if (p.objForOpen != null)
                    {
                        p.objForOpen.SetActive(true);
                    }
                    p.objectOff.SetActive(false);

                    if (notExists)
                    {
                        shopData = new GameInfoShopData();
                        shopData.levelNum = levelInfoGame.currentNameScene;

                        // Each case applies the item's in-game effect and sets its matching flag
                        // on the new record. The same cases are repeated below for an existing
                        // record.
                        switch (p.shopItems)
                        {
                            case ShopItems.Advise:
                                shopData.isboughtAdvise = p.isBought;
                                break;
                            case ShopItems.Guide:
                                shopData.isboughtGuide = p.isBought;
                                break;
                            case ShopItems.Master:
                                // A Master purchase switches to window 0 and finishes the level at
                                // once. Its flag is recorded after LevelFinish has already run.
                                windowController.fSwitchWindowGame(0);
								windowController.levelController.LevelFinish();
                                shopData.isboughtMaster = p.isBought;
                                break;
                            // Time30 raises both the limit and the running counter. For example,
                            // 60 and 45 become 90 and 75. In an untimed level only the flag is
                            // recorded.
                            case ShopItems.Time30:
                                if (windowController.gameController.levelWithTimeBool)
                                {
                                    windowController.gameController.levelTime += 30f;
                                    windowController.gameController.levelTimerCount += 30f;
                                }
                                shopData.isBoughtTime30 = p.isBought;
                                break;
                            // TimeX2 doubles both values. For example, 60 and 45 become 120 and
                            // 90. The added time therefore depends on the current values, not on
                            // the original limit.
                            case ShopItems.TimeX2:
                                if (windowController.gameController.levelWithTimeBool)
                                {
                                    windowController.gameController.levelTime *= 2f;
                                    windowController.gameController.levelTimerCount *= 2f;
                                }
                                shopData.isBoughtTimeX2 = p.isBought;
                                break;
                            case ShopItems.TimeEndless:
                                if (windowController.gameController.levelWithTimeBool)
                                {
                                    windowController.gameController.SetEndlessTimeParams();
                                }
                                shopData.isBoughtTimeEndless = p.isBought;
                                break;
                        }

                        // The new record is appended only after its flag is set, so a later
                        // purchase in this scene finds it and takes the update branch.
                        dataController.gameInfoData.Add(shopData);
                        notExists = false;
                    }
                    else
                    {
                        // Every record whose levelNum matches the current scene is updated. If
                        // duplicates exist, each one gets the flag, and a time effect is applied
                        // once per matching record.
                        foreach (GameInfoShopData p1 in dataController.gameInfoData.Where(p1 => p1.levelNum == levelInfoGame.currentNameScene))
                        {
                            if (p1 != null)
                            {
                                switch (p.shopItems)
                                {
                                    case ShopItems.Advise:
                                        p1.isboughtAdvise = p.isBought;
                                        break;
                                    case ShopItems.Guide:
                                        p1.isboughtGuide = p.isBought;
                                        break;
                                    case ShopItems.Master:
                                        windowController.fSwitchWindowGame(0);
                                        windowController.levelController.LevelFinish();
                                        p1.isboughtMaster = p.isBought;
                                        break;
                                    case ShopItems.Time30:
                                        if (windowController.gameController.levelWithTimeBool)
                                        {
                                            windowController.gameController.levelTime += 30f;
                                            windowController.gameController.levelTimerCount += 30f;
                                        }
                                        p1.isBoughtTime30 = p.isBought;
                                        break;
                                    case ShopItems.TimeX2:
                                        if (windowController.gameController.levelWithTimeBool)
                                        {
                                            windowController.gameController.levelTime *= 2f;
                                            windowController.gameController.levelTimerCount *= 2f;
                                        }
                                        p1.isBoughtTimeX2 = p.isBought;
                                        break;
                                    case ShopItems.TimeEndless:
                                        if (windowController.gameController.levelWithTimeBool)
                                        {
                                            windowController.gameController.SetEndlessTimeParams();
                                        }
                                        p1.isBoughtTimeEndless = p.isBought;
                                        break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Reached when gold is short or the item is already owned. Either way the
                    // player is sent to window 4 and the real-money shop is opened.
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(21);
                    }
                    windowController.fSwitchWindowGame(4);
                    c_shopImageControll.f_RealShopOpen();
                }
            }
        }

        /// <summary>
        /// Restores bought state from the global DataController flags, then refreshes visuals.
        /// Advise, Guide, Master and TimeEndless are covered here, while Time30 and TimeX2 keep
        /// whatever isBought they already had.
        /// </summary>
        public void StartInvoke()
        {
            if (dataController.AdvicesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Advise))
                {
                    p.isBought = true;
                }
            }
            if (dataController.GuidesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Guide))
                {
                    p.isBought = true;
                }
            }
            if (dataController.MastersBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Master))
                {
                    p.isBought = true;
                }
            }
            // For an owned endless-time item, SetEndlessTimeParams is called once for each
            // matching entry, and only in a timed level.
            if (dataController.TimeFreezeBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.TimeEndless))
                {
                    if (windowController.gameController.levelWithTimeBool)
                    {
                        windowController.gameController.SetEndlessTimeParams();
                    }
                    p.isBought = true;
                }
            }

            // The visual refresh only turns bought items on. An entry with isBought false is left
            // as it is, never reset.
            for (int i = 0; i < itemGameShopList.Count; i++)
            {
                // This uses this component's own levelWithTimeBool, not
                // gameController.levelWithTimeBool, which the time effects check. The two can
                // differ.
                if (levelWithTimeBool && (i == 0 || i == 1 || i == 2))
                {
                    continue;
                }
                else
                {
                    if (itemGameShopList[i].isBought)
                    {
                        if (itemGameShopList[i].objForOpen != null)
                        {
                            itemGameShopList[i].objForOpen.SetActive(true);
                        }
                        itemGameShopList[i].objectOff.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Unlike StartInvoke, a Master flag here also finishes the level, once per Master entry in
        /// the list. That happens only when windowController.levelController is set.
        /// </summary>
        public void OpenShopItemsWhenBuyMasters()
        {
            if (dataController.AdvicesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Advise))
                {
                    p.isBought = true;
                }
            }
            if (dataController.GuidesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Guide))
                {
                    p.isBought = true;
                }
            }
            if (dataController.MastersBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Master))
                {
                    p.isBought = true;
                    if (windowController.levelController != null)
                    {
                        windowController.fSwitchWindowGame(0);
                        windowController.levelController.LevelFinish();
                    }
                }
            }

            for (int i = 0; i < itemGameShopList.Count; i++)
            {
                if (levelWithTimeBool && (i == 0 || i == 1 || i == 2))
                {
                    continue;
                }
                else
                {
                    if (itemGameShopList[i].isBought)
                    {
                        if (itemGameShopList[i].objForOpen != null)
                        {
                            itemGameShopList[i].objForOpen.SetActive(true);
                        }
                        itemGameShopList[i].objectOff.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs only the Advise flag and then redraws all bought entries. Items bought earlier,
        /// for example through CheckGoldCount, also get their visuals re-applied.
        /// </summary>
        public void OpenShopItemsWhenBuyAdvices()
        {
            if (dataController.AdvicesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Advise))
                {
                    p.isBought = true;
                }
            }

            for (int i = 0; i < itemGameShopList.Count; i++)
            {
                if (levelWithTimeBool && (i == 0 || i == 1 || i == 2))
                {
                    continue;
                }
                else
                {
                    if (itemGameShopList[i].isBought)
                    {
                        if (itemGameShopList[i].objForOpen != null)
                        {
                            itemGameShopList[i].objForOpen.SetActive(true);
                        }
                        itemGameShopList[i].objectOff.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs only the Guide flag, then runs the same refresh with the same index 0 to 2 skip
        /// for timed levels.
        /// </summary>
        public void OpenShopItemsWhenBuyGuides()
        {
            if (dataController.GuidesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Guide))
                {
                    p.isBought = true;
                }
            }

            for (int i = 0; i < itemGameShopList.Count; i++)
            {
                if (levelWithTimeBool && (i == 0 || i == 1 || i == 2))
                {
                    continue;
                }
                else
                {
                    if (itemGameShopList[i].isBought)
                    {
                        if (itemGameShopList[i].objForOpen != null)
                        {
                            itemGameShopList[i].objForOpen.SetActive(true);
                        }
                        itemGameShopList[i].objectOff.SetActive(false);
                    }
                }
            }
        }

        /// <summary>
        /// Syncs Advise, Guide and TimeEndless but not Master. An endless-time flag applies
        /// SetEndlessTimeParams in a timed level before the visuals refresh.
        /// </summary>
        public void OpenShopItemsWhenBuyTime()
        {
            if (dataController.AdvicesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Advise))
                {
                    p.isBought = true;
                }
            }
            if (dataController.GuidesBuyBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.Guide))
                {
                    p.isBought = true;
                }
            }
            if (dataController.TimeFreezeBool)
            {
                foreach (ItemGameShop p in itemGameShopList.Where(item => item.shopItems == ShopItems.TimeEndless))
                {
                    if (windowController.gameController.levelWithTimeBool)
                    {
                        windowController.gameController.SetEndlessTimeParams();
                    }
                    p.isBought = true;
                }
            }

            for (int i = 0; i < itemGameShopList.Count; i++)
            {
                if (levelWithTimeBool && (i == 0 || i == 1 || i == 2))
                {
                    continue;
                }
                else
                {
                    if (itemGameShopList[i].isBought)
                    {
                        if (itemGameShopList[i].objForOpen != null)
                        {
                            itemGameShopList[i].objForOpen.SetActive(true);
                        }
                        itemGameShopList[i].objectOff.SetActive(false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Inspector-editable description of one shop entry. It holds the item kind, its gold price, an
    /// optional object to reveal, a required object to hide, and a bought state kept only in memory
    /// on this entry.
    /// </summary>
    [Serializable]
    public class ItemGameShop
    {
        public ShopItems shopItems;
        public int goldCost;
        /// <summary>
        /// Optional. Every use checks it for null before activating it.
        /// </summary>
        public GameObject objForOpen;
        [Tooltip("Объект который будем выключать,если куплена вещь в магазине")]
        public GameObject objectOff;
        /// <summary>
        /// Set by purchases and by the global flags in DataController. Nothing in this controller
        /// sets it back to false.
        /// </summary>
        public bool isBought;
    }
}
