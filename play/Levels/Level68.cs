using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 68: three valves, each lit when turned exactly its number of quarter turns (left 2, centre 3, right 4; one
    /// more starts it at one again). Only the centre one can be reached with the phone flat; tilting it fully left or
    /// right brings that side's valve in reach instead.
    /// </summary>
    public static class Level68
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController68>(68);
            string[] sides = { "Left", "Center", "Right" };
            int[] turns = { 2, 3, 4 };
            var valves = new List<Level68ButtonInfo>();
            for (int i = 0; i < 3; i++)
            {
                var valve = r.Obj(sides[i] + "Valve", -1.8f + 1.8f * i, -1.5f);
                var info = valve.AddComponent<Level68ButtonInfo>();
                var light = Add<SpriteRenderer>(sides[i] + "Light", valve.transform);
                light.enabled = false;
                Set(info, "m_light", light);
                Set(info, "m_collider", valve.GetComponent<Collider2D>());
                Set(info, "m_winCount", turns[i]);
                Set(r.level, "m_" + sides[i].ToLower() + "Object", valve.GetComponent<Collider2D>());
                valves.Add(info);
            }
            Set(r.level, "l_level68ButtonInfo", valves);
        }
    }
}
