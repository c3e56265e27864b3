using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 70: the hook, swiped down, comes down from the ceiling and shows the hint; the plate, pushed up close under
    /// the lowered hook, is caught and shows its keypad; the code 2-1 on it lets the plate fall and opens the door.
    /// Pushed up while the hook is still high, the plate falls back.
    /// </summary>
    public static class Level70
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController70>(70);
            r.door.transform.position = new Vector3(-1.9f, 1.8f, 0f);
            r.touch.swipeObj = true;
            r.touch.moveSwipeObjBool = true;
            r.touch.moveUpDownSwipe = true;
            r.touch.yPositionObjMin = -4f;
            r.touch.yPositionObjMax = 0.6f;
            var hint = Obj("Hint", null, 1.8f, -1f, "Untagged");
            hint.SetActive(false);
            Set(r.level, "m_hintObj", hint);

            // The keypad comes before the plate that carries it, so that a tap on a key finds the key.
            var keys = Obj("Keypad", null, 0f, 0f);
            r.level.buttonsCollidersOff = new Collider2D[4];
            for (int n = 1; n <= 4; n++)
            {
                var key = r.Obj("Key" + n, -0.75f + 0.5f * (n - 1), 2.95f, "QuestObject", keys.transform);
                key.transform.localScale = new Vector3(0.45f, 0.45f, 1f);
                var info = key.AddComponent<Level6ButtonInfo>();
                info.num = n.ToString();
                info.m_spriteRend = key.GetComponent<SpriteRenderer>();
                info.m_spriteRend.enabled = false;
                r.level.buttonsCollidersOff[n - 1] = key.GetComponent<Collider2D>();
            }
            keys.SetActive(false);

            var mechanism = Obj("Mechanism", null, 0f, 0.7f).transform;
            var hook = r.Obj("Hook", 0f, 0f, "SwipeObject", mechanism);
            hook.transform.localPosition = new Vector3(0f, 3.9f, 0f);
            hook.transform.localScale = new Vector3(0.6f, 0.8f, 1f);
            var hookInfo = hook.AddComponent<Level70HookInfo>();
            Set(hookInfo, "m_hint", hint);
            Set(hookInfo, "m_hookTop", hook.transform);
            var plate = r.Obj("Plate", 0f, 0f, "MoveSwipedObject", mechanism);
            plate.transform.localPosition = new Vector3(0f, -3.9f, 0f);
            plate.transform.localScale = new Vector3(2f, 1f, 1f);
            var plateInfo = plate.AddComponent<Level70PlateInfo>();
            Set(plateInfo, "m_hook", hook.transform);
            Set(plateInfo, "m_plate", plate.transform);
            Set(plateInfo, "m_level70HookInfo", hookInfo);
            Set(plateInfo, "m_buttons", keys);
            Set(plateInfo, "m_hookObjectCollider", hook.GetComponent<Collider2D>());
            Set(r.level, "m_level70HookInfo", hookInfo);
            Set(r.level, "m_plate", plate.transform);
            Set(r.level, "m_buttons", keys);
            Set(r.level, "m_hookObjectCollider", hook.GetComponent<Collider2D>());
        }
    }
}
