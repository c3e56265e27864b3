using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;
using B = DraleRa.Level58ButtonInfo.Buttons;

namespace Play.Levels
{
    /// <summary>
    /// Room 58: four arrow buttons; six sequences each light a lamp (L R, D U, L R D, L U R, R D L, D U R L);
    /// four presses that make none of them put every lamp out and turn the cat's eyes red. All six lamps open the door.
    /// </summary>
    public static class Level58
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController58>(58);
            var colliders = new List<Collider2D>();
            var spritesOff = new List<SpriteRenderer>();
            foreach (B b in new[] { B.Left, B.Up, B.Right, B.Down })
            {
                float x = b == B.Left ? -1.2f : b == B.Right ? 1.2f : 0f, y = b == B.Up ? -0.8f : b == B.Down ? -2.8f : -1.8f;
                var button = r.Obj(b.ToString(), x, y).AddComponent<Level58ButtonInfo>();
                button.m_buttonInfo = b;
                var pressed = Obj("Pressed" + b, button.transform).AddComponent<SpriteRenderer>();
                pressed.enabled = false;
                Set(button, "m_spriteRenderer", pressed);
                colliders.Add(button.GetComponent<BoxCollider2D>());
                spritesOff.Add(pressed);
            }
            var lamps = new List<InfoWin>();
            for (int i = 0; i < 6; i++)
            {
                var lamp = Obj("Lamp" + (i + 1), null, -2.5f + 1f * i, 3.8f).AddComponent<SpriteRenderer>();
                lamp.enabled = false;
                lamps.Add(new InfoWin { m_sprActive = lamp });
            }
            Set(r.level, "l_winButtons", lamps);
            Set(r.level, "l_buttonColliders", colliders);
            Set(r.level, "l_spritesOff", spritesOff);
            Set(r.level, "m_leftCatEyes", Obj("LeftCatEye", null, 1.9f, 3f).AddComponent<SpriteRenderer>());
            Set(r.level, "m_rightCatEyes", Obj("RightCatEye", null, 2.3f, 3f).AddComponent<SpriteRenderer>());
        }
    }
}
