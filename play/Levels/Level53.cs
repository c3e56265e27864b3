using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 53: each tap on a picture shows the next of four images; the three win pictures must all show image 2
    /// (3, 2 and 4 taps from their start), the fourth never shows it.
    /// </summary>
    public static class Level53
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController53>(53);
            var sprites = new List<Sprite>();
            for (int n = 0; n < 4; n++) sprites.Add(Blank("image" + n));
            Set(r.level, "l_sprites", sprites);
            Set(r.level, "m_winImageCountFromSprites", 2);
            int[] counts = { 0, 1, 3, 0 };
            var buttons = new List<Level53ButtonInfo>();
            for (int i = 0; i < 4; i++)
            {
                var button = r.Obj("Picture" + (i + 1), -2.1f + 1.4f * i, -1.5f).AddComponent<Level53ButtonInfo>();
                button.GetComponent<SpriteRenderer>().enabled = false;
                button.m_spriteBack = Obj("PictureBack" + (i + 1), button.transform).AddComponent<SpriteRenderer>();
                button.m_spriteBack.sprite = sprites[(counts[i] + 3) % 4];
                button.count = counts[i];
                button.isWinButton = i < 3;
                buttons.Add(button);
            }
            Set(r.level, "l_buttons", buttons);
            Set(r.level, "l_winButtons", buttons.GetRange(0, 3));
        }
    }
}
