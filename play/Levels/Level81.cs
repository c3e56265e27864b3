using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 81: pull the net with the fish up out of the pond and shake the phone while holding it: the mask falls out.
    /// The mask put on the water shows what lies under it and the key; the key in the lock beside the door opens it.
    /// </summary>
    public static class Level81
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController81>(81);
            r.touch.moveSwipeObjBool = true;
            r.touch.moveUpDownSwipe = true;
            var net = r.Obj("Net", 0f, -3.55f, "MoveSwipedObject");
            Set(r.level, "m_objWithFishAndMask", net.transform);

            var water = r.Obj("Water", 0f, -1.5f).GetComponent<BoxCollider2D>();
            water.transform.localScale = new Vector3(3f, 1.5f, 1f);
            water.enabled = false;
            var keyLock = r.Obj("KeyLock", 1.5f, 1.8f, "KeyDoor").GetComponent<BoxCollider2D>();
            keyLock.enabled = false;
            Set(r.level, "m_keyDoorCollider", keyLock);

            var mask = r.Key("Mask", 1.8f, 0f, "QuestObject", water);
            mask.objSend = r.level.gameObject;
            mask.methodName = "f_ShowWaterWithKey";
            mask.gameObject.SetActive(false);
            Set(r.level, "m_maskToInventory", mask.gameObject);
            var key = r.Key("Key", -1.8f, -1.5f, "KeyDoor", keyLock);
            key.gameObject.SetActive(false);
            Set(r.level, "m_keyToInventory", key.gameObject);

            var underWater = Add<SpriteRenderer>("UnderWater");
            underWater.enabled = false;
            Set(r.level, "m_objectUnderWater", underWater);
            var panel = Obj("BlackPanel", GameObject.Find("GameCanvas").transform, false);
            panel.AddComponent<Image>();
            Set(r.level, "m_blackPanelCodeCanvas", panel);
        }
    }
}
