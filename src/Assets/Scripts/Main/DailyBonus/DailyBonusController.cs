using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;


namespace DraleRa {
    /// <summary>
    /// Tracks a daily login streak. dayCount indexes dailyBonusItemList and the reward switch in
    /// Start, and lastGiftDateTime decides whether the streak continues.
    /// </summary>
    public class DailyBonusController : MonoBehaviour {
        [Tooltip("Когда игрок получил последний раз приз")]
        public DateTime lastGiftDateTime;
        [Tooltip("Кол-во дней ,сколько пользователь входит подряд")]
        public int dayCount;
        private bool canUserGetBonus;
        public Action<int> OnUserRecieveBonus;

        public GameObject bonusPanel;
        public WindowController windowController;

        public DataController dataController;
        public ShopMenuController shopMenuController;

        [Tooltip("Через сколько дней сбрасываем счетчик бонусов(7 дней)")]
        public int maxDayCount = 6;

        //Block for setting kind of bonus
        public List<DailyBonusItem> dailyBonusItemList = new List<DailyBonusItem>();
        //End of Block for setting kind of bonus

        //Initialize
        private void Start()
        {
            // The day index picks the reward. Days 0-5 add gold and day 6 grants hints. Any other
            // index grants nothing.
            this.StartOfDailyBonusController(delegate (int days) {
                //Action when you get gift. setAction in OnUserRecieveBonus
                switch (days)
                {
                    case 0:
                        //0day
                        print("Get 5 gold");
                        dataController.GoldCount += 5;
                        break;

                    case 1:
                        //1day
                        print("Get 10 gold");
                        dataController.GoldCount += 10;
                        break;

                    case 2:
                        //2day
                        print("Get 15 gold");
                        dataController.GoldCount += 15;
                        break;

                    case 3:
                        //3day
                        print("Get 25 gold");
                        dataController.GoldCount += 25;
                        break;

                    case 4:
                        //4day
                        print("Get 35 gold");
                        dataController.GoldCount += 35;
                        break;

                    case 5:
                        //5day
                        print("Get 50 gold");
                        dataController.GoldCount += 50;
                        break;

                    case 6:
                        //6day
                        print("Get hints");
                        shopMenuController.SetAdviseBonusDays();
                        break;
                }
            });
        }

        //method for starting check for the first start or not. initialise callback if it is a first start and max days count
        private void StartOfDailyBonusController(Action<int> callBack, int maxDayCount = 7)
        {
            // Load must run before the date checks. Without a saved date, lastGiftDateTime keeps
            // its default and falls into the reset branch.
            this.Load();
            //Setting  bonus callBack
            if (callBack != null)
            {
                this.OnUserRecieveBonus = callBack;
            }

             DateTime currentTime = DateTime.Now;

            //block for checking if user this is an first time
            if (currentTime.AddDays(-1).Day == this.lastGiftDateTime.Day &&
                currentTime.AddDays(-1).Month == this.lastGiftDateTime.Month &&
                currentTime.AddDays(-1).Year == this.lastGiftDateTime.Year)
            {
                this.canUserGetBonus = true;
            }
            else if (currentTime.Day == this.lastGiftDateTime.Day &&
                     currentTime.Month == this.lastGiftDateTime.Month &&
                     DateTime.Now.Year == this.lastGiftDateTime.Year)
            {
                this.canUserGetBonus = false;
            }
            else
            {
                //reset time
                this.dayCount = 0;
                // A gap of two or more days, or no saved date, restarts the streak from day 0.
                this.canUserGetBonus = true;
            }
            //End of block
            //Block for setting initial default value of the gifts
            this.SetInfo();
            //End of Block for setting initial default value of the gifts
        }

        //Method for setting up kind of things for gift. Call before start
        private void SetInfo()
        {
            for (int i = 0; i < dailyBonusItemList.Count; i++)
            {
                int status = 0;
                //status 0-off,1-on,2-mark as done
                if (this.dayCount == i && this.canUserGetBonus)
                {
                    print("Can get bonus");
                    windowController.fSwitchWindow(5);

                    //show open window
                    status = 1;
                }
                else if (this.dayCount > i)
                {
                    status = 2;
                }

                this.dailyBonusItemList[i].SetInfo(this, status);
                //setting up of the kind of things for the gift
            }
        }

        //getting gift
        public void GetBonus(int numOfCoins)
        {
            if (this.canUserGetBonus)
            {
                //when all days ends and you get last gift, then  you get  bonus, callback invokes
                if (this.OnUserRecieveBonus != null)
                {
                    // The callback gets dayCount before the increment, so the first claim pays the
                    // day 0 reward.
                    this.OnUserRecieveBonus(this.dayCount);
                }

                this.canUserGetBonus = false;
                this.dayCount++;
                // Example: claiming day 6 raises dayCount to 7, which exceeds 6 and wraps to 0.
                if (this.dayCount > this.maxDayCount)
                {
                    this.dayCount = 0;
                }

                this.lastGiftDateTime = DateTime.Now;
            }

            // Runs even when nothing was claimed; SetInfo then redraws the claimed item as done.
            this.Save();

            this.SetInfo();
        }

        private void Save()
        {
            SavePrefs.DateCount = dayCount;
            // Only the date is stored, which is all the calendar-day comparison needs.
            // DateTime.Parse in Load reads it back in the current culture.
            SavePrefs.LastBonusGetTime = lastGiftDateTime.ToLongDateString();
        }

        private void Load()
        {
            
            this.dayCount = SavePrefs.DateCount;
            if (PlayerPrefs.HasKey(SavePrefs.lastBonusGetTimeKey))
            {
                this.lastGiftDateTime = DateTime.Parse(SavePrefs.LastBonusGetTime);
            }
        }
        //End Block of saving and loading process
    }
}
