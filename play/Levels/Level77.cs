/*
 * Builds room 77 from three numbered buttons in a row, each with a hidden light, and gives their
 * colliders to the controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 77: a lock of three buttons; the code is 2 then 1. A wrong pair of presses clears the code.</summary>
    public static class Level77
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController77>(77);
            var buttons = new Collider2D[3];
            for (int i = 0; i < buttons.Length; i++)
            {
                // x = -1.2 + 1.2·i places the buttons at -1.2, 0 and 1.2.
                var button = r.Obj("Button" + (i + 1), -1.2f + 1.2f * i, -2f);
                button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var info = button.AddComponent<Level6ButtonInfo>();
                // Numbers start at 1, so the code 2 then 1 means the middle button and then the
                // left one.
                info.num = (i + 1).ToString();
                info.m_spriteRend = Add<SpriteRenderer>("Light" + (i + 1), button.transform);
                info.m_spriteRend.enabled = false;
                buttons[i] = button.GetComponent<Collider2D>();
            }
            Set(r.level, "buttonsSprites", buttons);
        }
    }
}
