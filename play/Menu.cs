/*
 * Builds the menu scene in one pass: data, sound, window, achievement, menu, level, shop, bonus,
 * share, localization and service objects, with every button wired to a method or a window switch.
 * Windows live in WindowController.windows in WindowNames order and are reached by index
 * everywhere below, so that order carries meaning. Level buttons are added to lists that
 * OpenCloseLevels already owns and that are read through Get by reflection, so those lists and the
 * LevelManager list stay in the same order.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play
{
    /// <summary>
    /// The Menu scene (build index 1): the objects that the menu's scripts read and the buttons that a player presses.
    /// </summary>
    public static class Menu
    {
        /// <summary>
        /// Number of level buttons, numbered 1 to 104.
        /// </summary>
        public const int RoomCount = 104;

        /// <summary>
        /// The order is the index used by fSwitchWindow and windows[...]: 0 main, 1 settings, 2
        /// shop, 3 levels, 4 achievements, 5 daily bonus, 6 share, 7 win.
        /// </summary>
        public static readonly string[] WindowNames =
        {
            "MainWindow", "SettingsWindow", "ShopWindow", "LevelsWindow", "AchievementsWindow", "DailyBonusWindow", "ShareWindow", "WinWindow"
        };

        public static void Build()
        {
            var data = Add<DataController>("DataController");

            var sound = Add<SoundController>("SoundController");
            sound.m_musicAudioSource = Add<AudioSource>(sound.gameObject);
            sound.m_mainAudioSource = Add<AudioSource>(sound.gameObject);
            sound.m_otherMainAudioSource = Add<AudioSource>(sound.gameObject);
            // Loads clips main0-main29 and other0-other29, so each list gains 30 entries in number
            // order.
            for (int i = 0; i < 30; i++)
            {
                sound.mainSounds.Add(Clip("main" + i));
                sound.otherSounds.Add(Clip("other" + i));
            }
            sound.m_musicAudioSource.clip = Clip("music");

            var canvas = Obj("Canvas").transform;
            var windows = Add<WindowController>("WindowController");
            foreach (string name in WindowNames) windows.windows.Add(Obj(name, canvas, false));
            // Main, Settings and Levels are indexes 0, 1 and 3.
            Transform main = windows.windows[0].transform, settings = windows.windows[1].transform, levels = windows.windows[3].transform;

            var achievements = Add<AchievementManager>("AchievementManager");
            achievements.m_achievementsTexts = Add<AchievementsTexts>(achievements.gameObject);
            achievements.m_achievementsTexts.m_achievementManager = achievements;

            var menu = Add<MenuController>("MenuController");
            menu.dataController = data;
            menu.windowController = windows;
            menu.achievementManager = achievements;
            menu.appRating = Add<AppRating>(menu.gameObject);
            var rate = Button("RateButton", main, menu.RateButton);
            // The gold image sits inside a badge object under the button.
            menu.goldImageRate = Obj("RateGold", Obj("RateGoldBadge", rate.transform).transform);
            var invite = Button("InviteButton", main, menu.InviteButton);
            menu.goldImageInvite = Obj("InviteGold", Obj("InviteGoldBadge", invite.transform).transform);
            Set(menu, "m_chooseGameLvlPanel", levels.gameObject);
            // The on and off buttons of each pair call the same toggle method.
            Set(menu, "musicOnButton", Button("MusicOnButton", settings, menu.ChangeMusicStatus).gameObject);
            Set(menu, "musicOffButton", Button("MusicOffButton", settings, menu.ChangeMusicStatus).gameObject);
            Set(menu, "soundOnButton", Button("SoundOnButton", settings, menu.ChangeSoundStatus).gameObject);
            Set(menu, "soundOffButton", Button("SoundOffButton", settings, menu.ChangeSoundStatus).gameObject);
            Button("PlayButton", main, () => windows.fSwitchWindow(3));
            Button("SettingsButton", main, () => windows.fSwitchWindow(1));
            Button("ShopButton", main, () => windows.fSwitchWindow(2));
            Button("AchievementsButton", main, () => windows.fSwitchWindow(4));
            Button("VideoButton", main, menu.ShowInter);
            // GetRange(1, 7) covers every window except MainWindow, and each gets a BackButton
            // that switches to index 0.
            foreach (var window in windows.windows.GetRange(1, 7).ConvertAll(w => w.transform))
                Button("BackButton", window, () => windows.fSwitchWindow(0));

            var levelManager = Add<LevelManager>("LevelManager");
            var openClose = Add<OpenCloseLevels>(levels.gameObject);
            Set(openClose, "m_levelManager", levelManager);
            // These lists are taken from OpenCloseLevels, not made here, so they must already
            // exist; the loop below appends to them.
            var buttons = (List<Button>)Get(openClose, "l_allLevelButtonsList");
            var numbers = (List<GameObject>)Get(openClose, "l_levelsLevelNames");
            var locks = (List<GameObject>)Get(openClose, "l_levelsZamokImages");
            for (int n = 1; n <= RoomCount; n++)
            {
                // Created with no action and with its Button component off; the listener added
                // below calls info.OpenLevel.
                var button = Button("LevelButton" + n, levelManager.transform, null);
                button.enabled = false;
                var info = Add<LevelInfo>(button.gameObject);
                info.level = n;
                info.levelNumberObj = Obj("Number", button.transform, false);
                info.zamokImage = Obj("Lock", button.transform);
                info.completeSprite = Blank("complete");
                button.onClick.AddListener(info.OpenLevel);
                levelManager.levelsList.Add(info);
                buttons.Add(button);
                numbers.Add(info.levelNumberObj);
                locks.Add(info.zamokImage);
            }
            Button("OpenAllLevels", levels, openClose.f_OpenAllLevels);
            Button("CloseAllLevels", levels, openClose.f_CloseAllLevels);

            Add<InitGame>("InitGame");

            var exit = Add<ExitGameController>("ExitGameController");
            exit.exitPopUp = Obj("ExitPopUp", canvas, false);
            // Yes quits the application; No only hides the popup.
            Button("ExitYes", exit.exitPopUp.transform, Application.Quit);
            Button("ExitNo", exit.exitPopUp.transform, () => exit.exitPopUp.SetActive(false));

            var shop = Add<ShopMenuController>("ShopMenuController");
            shop.dataController = data;
            Transform shopWindow = windows.windows[2].transform;
            // Parallel arrays read by the same index: Hint is ShopItems.Advise at 200, Guide costs
            // 300, and Master and EndlessTime cost 500 each. The loop runs to items.Length, so the
            // other arrays must be at least as long.
            string[] items = { "Hint", "Guide", "Master", "EndlessTime" };
            ShopItems[] kinds = { ShopItems.Advise, ShopItems.Guide, ShopItems.Master, ShopItems.TimeEndless };
            int[] prices = { 200, 300, 500, 500 };
            for (int i = 0; i < items.Length; i++)
            {
                // Copied on each pass so each Buy button's lambda passes its own item's value.
                int num = (int)kinds[i];
                shop.itemMenuShopList.Add(new ShopMenuController.ItemMenuShop
                {
                    shopItems = kinds[i], goldCost = prices[i], objForOpen = Obj(items[i] + "Bought", shopWindow, false),
                    buttonOffIfBought = Button("Buy" + items[i], shopWindow, () => shop.CheckGoldCount(num))
                });
            }
            // Each lambda gets its own product, as foreach makes a new variable on each pass; for
            // example, Buy_coins300 calls BuyPurchase("coins300").
            foreach (string product in new[] { "coins100", "coins300", "coins1000" })
                Button("Buy_" + product, shopWindow, () => shop.BuyPurchase(product));
            Button("ShopPageButton", shopWindow, shop.ChangeShop);

            var bonus = Add<DailyBonusController>("DailyBonusController");
            bonus.windowController = windows;
            bonus.dataController = data;
            bonus.shopMenuController = shop;
            bonus.bonusPanel = windows.windows[5];
            // Seven days, BonusDay1 to BonusDay7; the seventh gives 0 coins.
            int[] coins = { 5, 10, 15, 25, 35, 50, 0 };
            for (int day = 0; day < coins.Length; day++)
            {
                var item = Add<DailyBonusItem>("BonusDay" + (day + 1), bonus.bonusPanel.transform);
                // Each day item gets an Image on its own object and a Received child object.
                item.bonusItem = new BonusItem { numOfCoins = coins[day], changeImage = Add<Image>(item.gameObject), objAppearIfRecieveBonus = Obj("Received", item.transform, false) };
                bonus.dailyBonusItemList.Add(item);
            }

            var share = Add<ShareUs>("ShareUs");
            // Made with a RectTransform and parented without keeping its world position, so it
            // lays out as a child of ShareWindow.
            var shareBack = new GameObject("ShareBackImage", typeof(RectTransform));
            shareBack.transform.SetParent(windows.windows[6].transform, false);
            Set(share, "m_shareUsGameObject", windows.windows[6]);
            Set(share, "m_shareUsBackImage", (RectTransform)shareBack.transform);
            var noInternet = Add<Text>("NoInternetText", shareBack.transform);
            noInternet.enabled = false;
            Set(share, "m_noInternetText", noInternet);
            Set(share, "m_appShare", Add<AppShare>(share.gameObject));
            Set(share, "m_dataController", data);
            Button("ShareButton", main, share.f_OpenShareUsWindow);
            Button("ShareUsButton", shareBack.transform, share.f_ShareUsBtn);
            Button("CloseShareButton", shareBack.transform, share.f_CloseShareUsWindowBtn);

            Add<GoogleAds>("GoogleAds");
            Add<GoogleAnalyticsV4>("GoogleAnalyticsV4");
            Add<Purchaser>("Purchaser");

            Add<LocalizationManager>("LocalizationManager");
            var language = Obj("Language", canvas);
            Button("LanguageButton", settings, () => language.SetActive(true));
            // Each language button passes its name plus .txt, for example "English.txt", to
            // ChangeLang and then hides the picker; the order matches the language list in
            // TranslateTexts.
            foreach (string lang in new[] { "English", "Russian", "Spanish", "Korean", "German", "Chinese", "Japanese", "French", "Thai", "Italian", "Portuguese", "Arabic" })
                Button(lang, language.transform, () => { menu.ChangeLang(lang + ".txt"); language.SetActive(false); });
        }

        /// <summary>
        /// Reads a non-public instance field by name; a public or static field, or a wrong name,
        /// makes GetField return null and the GetValue call throw NullReferenceException.
        /// </summary>
        static object Get(object target, string field)
        {
            return target.GetType().GetField(field, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(target);
        }
    }
}
