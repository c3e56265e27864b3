/*
 * Builds five buttons, each with a hidden Pressed sprite, and gives LevelController91 both the
 * full set and the four-button correct order.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 91: five buttons; pressed in the order Btn3, Btn1, Btn4, Btn2 they open the door (Btn5 is never right).</summary>
    public static class Level91
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController91>(91);
            var buttons = new Level91ButtonInfo[5];
            for (int i = 0; i < 5; i++)
            {
                // x = i - 2 places Btn1 to Btn5 at -2, -1, 0, 1 and 2.
                var g = r.Obj("Btn" + (i + 1), i - 2f, -1f);
                buttons[i] = g.AddComponent<Level91ButtonInfo>();
                var pressed = Add<SpriteRenderer>("Pressed", g.transform);
                pressed.enabled = false;
                Set(buttons[i], "m_ownSprite", pressed);
                Set(buttons[i], "m_levelController", r.level);
                // Indexes 0-3 are marked Wright, and only index 4, Btn5, is marked Wrong.
                buttons[i].m_condition = i < 4 ? Level91ButtonInfo.Condition.Wright : Level91ButtonInfo.Condition.Wrong;
            }
            // The Counter values and l_wrightOrderedList below name the same order, indexes 2, 0,
            // 3, 1; changing one without the other puts them out of step.
            buttons[2].m_counter = Level91ButtonInfo.Counter.First;
            buttons[0].m_counter = Level91ButtonInfo.Counter.Second;
            buttons[3].m_counter = Level91ButtonInfo.Counter.Third;
            buttons[1].m_counter = Level91ButtonInfo.Counter.Fourth;
            r.level.l_wrightOrderedList = new List<Level91ButtonInfo> { buttons[2], buttons[0], buttons[3], buttons[1] };
            r.level.l_allButtons = new List<Level91ButtonInfo>(buttons);
        }
    }
}
