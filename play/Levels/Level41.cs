using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 41: the two lamp cords, pulled down, light the two digits of the code ("21"); the code is tapped on the buttons.</summary>
    public static class Level41
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController41>(41);
            r.touch.swipeObj = true;
            r.level.leftImage = Lamp(r, "Cord1", -1.8f, out r.level.leftLampLightImage);
            r.level.righImage = Lamp(r, "Cord2", 1.8f, out r.level.rightLampLightImage);
            r.level.buttonsSprites = new Collider2D[4];
            for (int i = 0; i < 4; i++)
            {
                var button = r.Obj("Button" + (i + 1), -1.5f + i, -2f);
                button.GetComponent<SpriteRenderer>().enabled = false;
                button.AddComponent<Level6ButtonInfo>().num = (i + 1).ToString();
                r.level.buttonsSprites[i] = button.GetComponent<BoxCollider2D>();
            }
        }

        /// <summary>A lamp with its cord (hanging at local y -0.55) and its light and digit, both dark.</summary>
        static SpriteRenderer Lamp(Room<LevelController41> r, string cord, float x, out SpriteRenderer light)
        {
            var lamp = Obj("Lamp" + cord.Substring(4), null, x, 3.5f);
            r.Obj(cord, x, 0f, "SwipeObject", lamp.transform).transform.localPosition = new Vector3(0f, -0.55f, 0f);
            light = Add<SpriteRenderer>("LampLight" + cord.Substring(4), lamp.transform);
            light.enabled = false;
            var digit = Add<SpriteRenderer>("Digit" + cord.Substring(4));
            digit.enabled = false;
            return digit;
        }
    }
}
