/*
 * Builds room 37: four Z points on a wall with rising tilt, and four hidden Z objects with hidden
 * light sprites for the controller. A picture's plain sprite and a disabled lit copy at the same
 * spot go to the controller as its static and quest sprite lists.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 37: the letters Z take random places; light them all.</summary>
    public static class Level37
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController37>(37);
            var wall = Obj("Wall", null, 0f, -1f).transform;
            for (int i = 0; i < 4; i++)
            {
                // Points step 1.2 in x from -1.8 and zigzag in y (even i at -1, odd at -0.2); the
                // tilt grows 15 degrees per point, from 0 to 45.
                var point = Obj("ZPoint" + (i + 1), wall, -1.8f + 1.2f * i, -1f + 0.8f * (i % 2));
                point.transform.localEulerAngles = new Vector3(0f, 0f, 15f * i);
                r.level.zPointsList.Add(point.transform);
                // Each Z is made at the wall's origin, not on any of the points.
                var z = r.Obj("Z" + (i + 1), 0f, 0f, "QuestObject", wall);
                z.GetComponent<SpriteRenderer>().enabled = false;
                Add<SpriteRenderer>(Obj("ShowLightObj", z.transform)).enabled = false;
                r.level.zlist.Add(z.AddComponent<Level37ButtonInfo>());
            }
            var picture = Obj("Picture", null, 0f, 4f);
            picture.AddComponent<PolygonCollider2D>();
            // Both lists hold one renderer each: the picture's own sprite and, below, its lit
            // copy.
            Set(r.level, "l_staticObjs", new List<SpriteRenderer> { picture.AddComponent<SpriteRenderer>() });
            var lit = Add<SpriteRenderer>(Obj("PictureLit", null, 0f, 4f));
            lit.enabled = false;
            Set(r.level, "l_questObjs", new List<SpriteRenderer> { lit });
        }
    }
}
