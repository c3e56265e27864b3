/*
 * Builds in code the frame that every room's scene shares. Frame.Build creates the controllers the
 * rooms rely on and lays out the inventory slots, the door, the window set, the shop with its six
 * priced items, the curtains and the exit popup. It then links these controllers to one another
 * and returns them in a Room. A room's own builder adds its puzzle objects afterwards through the
 * Room's helpers, which use the frame's touch, game and level controllers, so Frame.Build has to
 * run first. Tutorial.Build adds the guiding hand separately and leaves linking it to the level's
 * controller to the caller.
 */
using System.Reflection;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play
{
    /// <summary>What every room's scene holds around its puzzle, and the room's own controller.</summary>
    public class Room<T> where T : ILevelController
    {
        public T level;
        public GameController game;
        public TouchController touch;
        public InventoryController inventory;
        public DoorController door;
        public DataController data;
        public LevelInfoGame info;
        public WindowController windows;
        public ShopGameController shop;

        /// <summary>An object of the room at a world point, with a box collider (the size of its scale) and a sprite.</summary>
        public GameObject Obj(string name, float x, float y, string tag = "QuestObject", Transform parent = null)
        {
            var g = Scene.Obj(name, parent, x, y, tag);
            // The sprite goes on before the collider so that Unity can fit the newly added
            // BoxCollider2D to the sprite's bounds.
            g.AddComponent<SpriteRenderer>().sprite = Blank(name);
            g.AddComponent<BoxCollider2D>();
            return g;
        }

        /// <summary>An object that a tap puts in the inventory; dropped on an object tagged <paramref name="useOn"/> it is used.</summary>
        public InventoryKeyCollide Key(string name, float x, float y, string useOn, Collider2D target)
        {
            // It is tagged ObjToInventory instead of the default QuestObject, and the
            // InventoryKeyCollide stores both the tag to use it on and the single target collider.
            var key = Obj(name, x, y, "ObjToInventory").AddComponent<InventoryKeyCollide>();
            key.itemWillCollideWith = useOn;
            key.questObjectCollider = target;
            return key;
        }

        /// <summary>The hidden panel of the count before a timed mini-game, with its CountText ("3, 2, 1", then the words of a win or a loss), on the controller's countPanelUI and countTextUI.</summary>
        public void Countdown(Transform parent, string name = "CountPanel")
        {
            var panel = Scene.Obj(name, parent, false);
            // The Text is created with a RectTransform so that it is a UI element, and SetParent
            // with false keeps its local layout rather than its world position.
            var text = new GameObject("CountText", typeof(RectTransform)).AddComponent<Text>();
            text.transform.SetParent(panel.transform, false);
            // Set takes field names, because the controller type T is known here only as an
            // ILevelController.
            Set(level, "countPanelUI", panel);
            Set(level, "countTextUI", text);
        }

        /// <summary>The card-stack game's StopkaController, on the controller and the touch.</summary>
        public StopkaController Stopka()
        {
            var stopka = Add<StopkaController>("StopkaController");
            // The links run both ways: the card game knows the game and level controllers, the
            // level controller knows the card game, and the touch controller is switched to the
            // card game and handed it.
            Set(stopka, "c_gameController", game);
            stopka.levelController = level;
            Set(level, "stopkaController", stopka);
            touch.stopkaGame = true;
            touch.stopkaController = stopka;
            return stopka;
        }
    }

    /// <summary>The tutorial of the first rooms: its hand, with the hand's sprites.</summary>
    public static class Tutorial
    {
        public static TT Build<TT>() where TT : ITutorialInterface
        {
            var hand = Scene.Obj("Hand");
            var sprite = hand.AddComponent<SpriteRenderer>();
            // The hand starts fully transparent, with alpha 0.
            sprite.color = new Color(1f, 1f, 1f, 0f);
            var info = hand.AddComponent<TutorialInfo>();
            info.m_hand = sprite;
            // There is one entry per value of the SpriteInfo enum, each a blank sprite named after
            // its value, so every kind has an entry.
            foreach (TutorialInfoSprites.SpriteInfo kind in System.Enum.GetValues(typeof(TutorialInfoSprites.SpriteInfo)))
                info.l_tutorialInfoSprites.Add(new TutorialInfoSprites { m_spriteInfo = kind, m_sprite = Blank(kind.ToString()) });
            var tutorial = hand.AddComponent<TT>();
            Set(tutorial, "m_tutorialInfo", info);
            Set(tutorial, "m_hand", hand.transform);
            return tutorial;
        }
    }

    /// <summary>
    /// The frame that every room's scene shares: GameController with the room's controller, TouchController,
    /// the inventory and its slots, the door, the room's shop and windows, DataController, LevelInfoGame, OpenLvlController.
    /// </summary>
    public static class Frame
    {
        /// <summary>
        /// The number is stored as LevelInfoGame's scene number. The timed flag goes to both the
        /// GameController and the shop, while levelTime goes only to the GameController.
        /// </summary>
        public static Room<T> Build<T>(int number, bool timed = false, float levelTime = 60f) where T : ILevelController
        {
            var r = new Room<T>();
            r.data = Add<DataController>("DataController");
            r.info = Add<LevelInfoGame>("LevelInfoGame");
            r.info.currentNameScene = number;

            var gameObj = Scene.Obj("GameController");
            // GameController and the room's controller T share one GameObject, so each can reach
            // the other with GetComponent.
            r.game = gameObj.AddComponent<GameController>();
            r.level = gameObj.AddComponent<T>();
            r.game.levelWithTimeBool = timed;
            r.game.levelTime = levelTime;
            foreach (var (field, colour) in new[] { ("middleColor", Color.yellow), ("endColor", Color.red), ("fontTimeMiddleColor", Color.black), ("endlessTimeColor", Color.cyan) })
                Set(r.game, field, colour);

            r.touch = Add<TouchController>("TouchController");
            r.inventory = Add<InventoryController>("Inventory");
            // Four slots sit in a centred row at y -4.3, spaced 1.2 apart, so i = 0..3 gives x
            // -1.8, -0.6, 0.6 and 1.8. Each slot is a child of its own SlotHolder.
            for (int i = 0; i < 4; i++)
            {
                var holder = Scene.Obj("SlotHolder" + (i + 1), r.inventory.transform, -1.8f + 1.2f * i, -4.3f);
                var slot = Scene.Obj("Slot" + (i + 1), holder.transform);
                slot.tag = "InventoryItem";
                slot.AddComponent<SpriteRenderer>();
                var box = slot.AddComponent<BoxCollider2D>();
                // Each slot gets a trigger collider with a kinematic Rigidbody2D. Unity reports
                // trigger contacts only when one of the pair has a Rigidbody2D, and kinematic
                // keeps the slot from falling under gravity.
                box.isTrigger = true;
                slot.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
                slot.AddComponent<SlotController>().slotInfo = new SlotInfo { collider = box };
                r.inventory.slotsList.Add(slot.GetComponent<SlotController>());
            }

            var door = Scene.Obj("Door", null, 0f, 1.8f, "Door");
            // The door is scaled 1.5 by 2.5 and placed at (0, 1.8). Its collider starts disabled,
            // so the door takes no touches until other code enables it.
            door.transform.localScale = new Vector3(1.5f, 2.5f, 1f);
            r.door = door.AddComponent<DoorController>();
            r.door.doorCollider = door.AddComponent<BoxCollider2D>();
            r.door.doorCollider.enabled = false;
            r.door.doorSprite = door.AddComponent<SpriteRenderer>();
            r.door.doorSprite.sprite = Blank("door");

            var canvas = Scene.Obj("GameCanvas").transform;
            r.windows = Add<WindowController>("WindowController");
            // Window order matters: index 0 is GameWindow and index 4 is ShopWindow, as the lines
            // below and the fSwitchWindowGame(4) and (0) buttons use. Only GameWindow starts
            // active, since the bool passed is true only for it.
            foreach (string name in new[] { "GameWindow", "PauseWindow", "WinWindow", "LoseWindow", "ShopWindow" })
                r.windows.gameWindows.Add(Scene.Obj(name, canvas, name == "GameWindow"));
            Transform gameWindow = r.windows.gameWindows[0].transform, shopWindow = r.windows.gameWindows[4].transform;
            r.windows.gameController = r.game;
            r.windows.levelController = r.level;
            r.windows.timePanel = Scene.Obj("TimePanel", gameWindow, false);
            r.windows.timeText = Add<Text>("TimeText", r.windows.timePanel.transform);
            r.windows.timeMiniGamesPanel = Scene.Obj("TimeMiniGamesPanel", gameWindow, false);
            r.windows.textTimeMiniGames = Add<Text>("TimeMiniGamesText", r.windows.timeMiniGamesPanel.transform);
            r.windows.textTimeMiniGames.gameObject.AddComponent<Outline>();
            r.windows.moveTimeIamge = Add<Image>("TimeImage", r.windows.timeMiniGamesPanel.transform);
            r.windows.time_gradient_dynamic = Add<Image>("TimeGradient", r.windows.timeMiniGamesPanel.transform);
            r.windows.infiniteImageObj = Scene.Obj("InfiniteImage", r.windows.timeMiniGamesPanel.transform, false);

            r.shop = Add<ShopGameController>("ShopGameController");
            r.shop.dataController = r.data;
            r.shop.windowController = r.windows;
            Set(r.shop, "levelWithTimeBool", timed);
            var images = Add<ShopImageControll>("ShopImageControll");
            // This sets the active and default sprites and the two shop panels; only GameShopPanel
            // starts visible.
            images.m_imageStruct = new ImageStruct
            {
                activeSprite = Blank("active"), defaultSprite = Blank("default"),
                gameShopPanel = Scene.Obj("GameShopPanel", shopWindow), realShopPanel = Scene.Obj("RealShopPanel", shopWindow, false)
            };
            images.m_ImageOwn = Add<Image>("ShopTabOwn", shopWindow);
            images.m_ImageOther = Add<Image>("ShopTabOther", shopWindow);
            Set(r.shop, "c_shopImageControll", images);
            Transform gameShop = images.m_imageStruct.gameShopPanel.transform;
            // Each button i becomes ShopItems value i with price prices[i], so both arrays must
            // stay in the enum's order. For example, 0 (BuyHint) costs 20, 2 (OpenDoorButton)
            // costs 100 and 5 (BuyEndless) costs 100.
            string[] buyButtons = { "BuyHint", "BuyGuide", "OpenDoorButton", "BuyTime30", "BuyTimeX2", "BuyEndless" };
            int[] prices = { 20, 40, 100, 20, 40, 100 };
            for (int i = 0; i < 6; i++)
            {
                // Each pass makes its own copy of i. A lambda that captured i would read the
                // loop's single shared variable, which is 6 once the loop ends, so every button
                // would call CheckGoldCount(6).
                int item = i;
                var buy = Button(buyButtons[i], gameShop, () => r.shop.CheckGoldCount(item));
                // Only the hint (0) and guide (1) items get an object to open, hidden in
                // GameWindow; the other items get null.
                r.shop.itemGameShopList.Add(new ItemGameShop
                {
                    shopItems = (ShopItems)i, goldCost = prices[i], objectOff = buy.gameObject,
                    objForOpen = i < 2 ? Scene.Obj(i == 0 ? "Hint" : "Guide", gameWindow, false) : null
                });
            }
            // Index 2 is the OpenDoorButton item and index 5 the BuyEndless item, so these lines
            // depend on the button order above.
            r.windows.openDoorButton = r.shop.itemGameShopList[2].objectOff.GetComponent<Button>();
            Set(r.shop, "showMagicButton", r.shop.itemGameShopList[2].objectOff);
            Set(r.shop, "showEndlessTimeButton", r.shop.itemGameShopList[5].objectOff);

            var open = Add<OpenLvlController>("OpenLvlController");
            // Field names are built from the side: Left gives m_leftImageTr, m_leftGhoust and
            // m_pathLeftGhoust, the last being a two-point path from (0, 1) to (0, 2).
            foreach (string side in new[] { "Left", "Right" })
            {
                Set(open, "m_" + side.ToLower() + "ImageTr", Scene.Obj(side + "Curtain", canvas).transform);
                Set(open, "m_" + side.ToLower() + "Ghoust", Scene.Obj(side + "Ghost", canvas).transform);
                Set(open, "m_path" + side + "Ghoust", new[] { new Vector3(0f, 1f, 0f), new Vector3(0f, 2f, 0f) });
            }
            r.game.m_OpenLvlController = open;

            var exit = Add<ExitGameController>("ExitGameController");
            // The popup starts hidden; ExitYes quits the application and ExitNo only hides the
            // popup again.
            exit.exitPopUp = Scene.Obj("ExitPopUp", canvas, false);
            Button("ExitYes", exit.exitPopUp.transform, Application.Quit);
            Button("ExitNo", exit.exitPopUp.transform, () => exit.exitPopUp.SetActive(false));

            // The shop button switches to window 4 (ShopWindow) and opens the in-game tab, and
            // closing the shop returns to window 0 (GameWindow).
            Button("ShopButton", gameWindow, () => { r.windows.fSwitchWindowGame(4); images.f_GameShopOpen(); });
            Button("CloseShopButton", shopWindow, () => r.windows.fSwitchWindowGame(0));
            Button("ReloadButton", gameWindow, r.level.ReloadLevel);
            Button("MenuButton", gameWindow, () => { r.game.f_LoadMenuScene(); r.game.f_LoadNextSceneOrReload("Menu"); });

            // The cross-links are set once every part has been created.
            r.game.shopGameController = r.shop;
            r.game.dataController = r.data;
            r.game.levelController = r.level;
            r.game.touchController = r.touch;
            r.game.inventoryController = r.inventory;
            r.game.levelInfoGame = r.info;
            r.game.windowController = r.windows;
            r.touch.levelController = r.level;
            r.touch.inventoryController = r.inventory;
            r.inventory.levelController = r.level;
            // T's own fields are filled by name. For each pair, a public or non-public instance
            // field of that name whose type accepts the value is set, and any other is skipped.
            // Both inventoryController and m_inventoryController are listed so that either name
            // gets filled. For example, a field gameController of type GameController gets r.game,
            // while a field of that name with an unrelated type is left as it was.
            foreach (var (field, value) in new (string, object)[]
            {
                ("touchController", r.touch), ("levelInfoGame", r.info), ("doorController", r.door), ("dataController", r.data),
                ("gameController", r.game), ("inventoryController", r.inventory), ("m_inventoryController", r.inventory)
            })
            {
                var f = typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null && f.FieldType.IsInstanceOfType(value)) f.SetValue(r.level, value);
            }
            return r;
        }
    }
}
