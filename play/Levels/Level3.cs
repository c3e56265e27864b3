/*
 * Builds room 3: the controller gets the door's collider, the button's sprite and four lamps in a
 * row, each with a transparent light child. It also gets a tutorial whose path list repeats one
 * two-point loop three times.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 3: press the button short, long, long, short (a long press lasts over a second) to light the four lamps.</summary>
    public static class Level3
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController3>(3);
            r.level.doorCollider = r.door.doorCollider;
            r.level.buttonSprite = r.Obj("Button", -1.5f, -2f).GetComponent<SpriteRenderer>();
            for (int i = 0; i < 4; i++)
            {
                // Lamps step 1.2 from x -1.8, so Lamp1 to Lamp4 land at -1.8, -0.6, 0.6 and 1.8 on
                // y 4.
                var lamp = Add<Level3LampInfo>(Obj("Lamp" + (i + 1), null, -1.8f + 1.2f * i, 4f));
                lamp.timeForActive = 1f;
                r.level.lampList.Add(lamp);
                var light = Add<SpriteRenderer>(Obj("LampLight" + (i + 1), lamp.transform));
                // Alpha 0 keeps each light invisible while its colour is unchanged.
                light.color = new Color(1f, 1f, 1f, 0f);
                r.level.lightList.Add(light);
            }
            var tutorial = Tutorial.Build<TutorialLevel3>();
            tutorial.transform.position = new Vector3(3.25f, -2f, 0f);
            // The loop runs between a point just above and right of the button and the button's
            // own position (-1.5, -2).
            var loop = new PathInfo { path = new[] { new Vector3(-1.2f, -1.6f, 0f), new Vector3(-1.5f, -2f, 0f) } };
            Set(tutorial, "l_pathInfo", new List<PathInfo> { loop, loop, loop });
            Set(r.level, "m_tutorial", tutorial);
        }
    }
}
