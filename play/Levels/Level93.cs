/*
 * Builds three dials, each with a blank sprite, a circle collider and a Level93BtnInfo holding its
 * win angle, and hands their list to LevelController93.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 93: each tap turns a dial 15 degrees back; dial 1, 2 and 3 must be turned 1, 3 and 2 times.</summary>
    public static class Level93
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController93>(93);
            var dials = new List<Level93BtnInfo>();
            // Win angles by dial; with 15-degree steps back from 0, one turn gives 345, three give
            // 315 and two give 330.
            float[] wins = { 345f, 315f, 330f };
            for (int i = 0; i < 3; i++)
            {
                // Dials sit at x = -1.6, 0 and 1.6.
                var dial = Obj("Dial" + (i + 1), null, -1.6f + 1.6f * i, -2f, "QuestObject");
                dial.AddComponent<SpriteRenderer>().sprite = Blank(dial.name);
                var info = dial.AddComponent<Level93BtnInfo>();
                Set(info, "m_winDegrees", wins[i]);
                Set(info, "m_ownCollider", dial.AddComponent<CircleCollider2D>());
                Set(info, "m_levelController93", r.level);
                dials.Add(info);
            }
            Set(r.level, "l_lvl93BtnInfo", dials);
        }
    }
}
