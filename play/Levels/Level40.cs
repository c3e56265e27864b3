using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 40: the handle switches the lights and frees the lamp; the lamp pulled down brings its bulb into reach, and the bulb opens the door.</summary>
    public static class Level40
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController40>(40);
            r.touch.swipeObj = true;
            var handle = r.Obj("Handle", 1.8f, -1f);
            handle.GetComponent<SpriteRenderer>().enabled = false;
            r.level.handleCollider = handle.GetComponent<BoxCollider2D>();
            for (int i = 1; i <= 2; i++)
            {
                var green = Add<SpriteRenderer>("GreenLight" + i);
                green.enabled = false;
                r.level.greenObjList.Add(green);
                r.level.yellowObjList.Add(Add<SpriteRenderer>("YellowLight" + i));
            }
            var lamp = r.Obj("Lamp", -1.8f, 4f, "SwipeObject", Obj("Ceiling", null, -1.8f, -2f).transform);
            lamp.transform.localPosition = new Vector3(0f, 6f, 0f);
            r.Obj("Bulb", -1.8f, 6.5f, "QuestDoor", lamp.transform).transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            r.level.lamp = lamp.transform;
        }
    }
}
