using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 85: "Board" opens a board of 5 rows x 4 columns of buttons (B{row}{col}); "Lights" checks the buttons that are on
    /// against the next of four patterns and, if they match, plays them row by row on its four lights. The patterns:
    /// B11; B11 B22; B11 B22 B33; B11 B22 B33 B44. A wrong check starts the patterns from the first again.
    /// </summary>
    public static class Level85
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController85>(85);
            var handle = r.Obj("Board", -2f, -3f);
            var board = handle.AddComponent<Level85ButtonBoard>();
            var panel = Obj("BoardPanel");
            Set(board, "m_board", panel);
            var buttons = new Level85ButtonInfo[6, 5];
            for (int row = 1; row <= 5; row++)
                for (int col = 1; col <= 4; col++)
                {
                    var g = r.Obj("B" + row + col, col - 2.5f, 4.5f - row, "QuestObject", panel.transform);
                    var button = buttons[row, col] = g.AddComponent<Level85ButtonInfo>();
                    var pressed = Add<SpriteRenderer>("On", g.transform);
                    pressed.enabled = false;
                    Set(button, "m_levelController", r.level);
                    Set(button, "m_btnInfo", new Lvl85BtnInfo { m_rowInfo = (Lvl85BtnInfo.Row)(row - 1), m_colInfo = (Lvl85BtnInfo.Col)(col - 1) });
                    Set(button, "m_pressedSprite", pressed);
                }
            panel.SetActive(false);

            var lights = r.Obj("Lights", 2f, -3f).AddComponent<Level85ButtonLight>();
            lights.b_canTap = true;
            Set(lights, "m_levelController", r.level);
            Set(lights, "m_boardColliderBtn", handle.GetComponent<BoxCollider2D>());
            var bulbs = new List<SpriteRenderer>();
            for (int i = 1; i <= 4; i++)
            {
                bulbs.Add(Add<SpriteRenderer>("Light" + i));
                bulbs[i - 1].color = new Color(1f, 1f, 1f, 0f);
            }
            Set(lights, "l_lights", bulbs);

            Set(r.level, "m_ButtonBoard", board);
            Set(r.level, "l_collidersOff", new List<Collider2D> { handle.GetComponent<BoxCollider2D>(), lights.GetComponent<BoxCollider2D>() });
            for (int n = 1; n <= 4; n++)
            {
                var win = new LevelController85.WinInfo();
                for (int i = 1; i <= n; i++) win.l_winInfo.Add(buttons[i, i]);
                r.level.l_winInfo.Add(win);
            }
        }
    }
}
