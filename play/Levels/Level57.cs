using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 57: three rows of two buttons (First, Second, Third); press the win button of each row, row by row:
    /// B1, B4, B5. A wrong press before the third row starts over.
    /// </summary>
    public static class Level57
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController57>(57);
            var colliders = new List<Collider2D>();
            bool[] win = { true, false, false, true, true, false };
            for (int i = 0; i < 6; i++)
            {
                var button = r.Obj("B" + (i + 1), i % 2 == 0 ? -1f : 1f, -0.8f - 1.2f * (i / 2));
                var info = button.AddComponent<Level57ButtonInfo>();
                var pressed = Obj("Pressed" + (i + 1), button.transform).AddComponent<SpriteRenderer>();
                pressed.enabled = false;
                info.info = new Level57ButtonInfo.Info { m_buttonSprite = pressed, b_winButton = win[i], counter = (Level57ButtonInfo.Counter)(i / 2) };
                colliders.Add(button.GetComponent<BoxCollider2D>());
            }
            Set(r.level, "l_buttons", colliders);
        }
    }
}
