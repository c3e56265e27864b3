/*
 * Builds room 51's six tappable buttons in two rows of three, each with a hidden light child. It
 * then hands the controller three lists: all buttons, the odd-numbered win buttons and the rest.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 51: light exactly the win buttons (1, 3 and 5) of the six; a tap toggles a button's light.</summary>
    public static class Level51
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController51>(51);
            List<Level51ButtonInfo> all = new List<Level51ButtonInfo>(), win = new List<Level51ButtonInfo>(), other = new List<Level51ButtonInfo>();
            for (int i = 1; i <= 6; i++)
            {
                // Column comes from (i - 1) % 3 and row from i <= 3, so Button1 sits at (-1.5,
                // -1), Button2 at (0, -1) and Button5 at (0, -2.5).
                var button = Obj("Button" + i, null, -1.5f + 1.5f * ((i - 1) % 3), i <= 3 ? -1f : -2.5f, "QuestObject");
                button.AddComponent<SpriteRenderer>().sprite = Blank("button");
                button.AddComponent<CircleCollider2D>();
                var light = Obj("Light" + i, button.transform).AddComponent<SpriteRenderer>();
                light.enabled = false;
                var info = button.AddComponent<Level51ButtonInfo>();
                info.info.m_spriteRenderer = light;
                // Odd i picks the win list, so the two lists split all six with no overlap: 1, 3,
                // 5 against 2, 4, 6.
                all.Add(info);
                (i % 2 == 1 ? win : other).Add(info);
            }
            Set(r.level, "l_level51ButtonInfo", all);
            Set(r.level, "l_winLevel51ButtonInfo", win);
            Set(r.level, "l_otherLevel51ButtonInfo", other);
        }
    }
}
