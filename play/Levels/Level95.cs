/*
 * Builds a weigher high above the room at y = 6 and four coloured buttons, each with its own dial
 * object above it and a Level95ButtonInfo, then gives LevelController95 all the buttons, their
 * colliders and the winning order.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 95: hold a coloured button until its dial has turned (2.3 s); the dials must be turned red, green, blue.
    /// Then the weight that blocks the door drops.
    /// </summary>
    public static class Level95
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController95>(95);
            var weigher = Obj("Weigher", null, 0f, 6f);
            Set(r.level, "m_wheigher", weigher.transform);
            var buttons = new List<Level95ButtonInfo>();
            var colliders = new List<Collider2D>();
            // This order fixes the list indexes as Blue 0, Red 1, Green 2 and Yellow 3, which
            // l_winBtnList relies on.
            foreach (var color in new[] { Level95ButtonInfo.InfoColors.Blue, Level95ButtonInfo.InfoColors.Red, Level95ButtonInfo.InfoColors.Green, Level95ButtonInfo.InfoColors.Yellow })
            {
                // buttons.Count is read before the Add, so x runs -1.8, -0.6, 0.6 and 1.8.
                var button = r.Obj(color + "Button", -1.8f + 1.2f * buttons.Count, -2.2f);
                button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var info = button.AddComponent<Level95ButtonInfo>();
                info.m_infoColors = color;
                Set(info, "m_wheigherCircle", Obj(color + "Dial", null, button.transform.position.x, -1f).transform);
                Set(info, "m_rotationCount", new Vector3(0f, 0f, 90f));
                Set(info, "m_levelController", r.level);
                Set(info, "m_ownCollider", button.GetComponent<Collider2D>());
                buttons.Add(info);
                colliders.Add(button.GetComponent<Collider2D>());
            }
            Set(r.level, "l_allBtns", buttons);
            Set(r.level, "l_collidersOff", colliders);
            // Indexes 1, 2 and 0 are Red, Green and Blue; Yellow has no place in the winning list.
            Set(r.level, "l_winBtnList", new List<Level95ButtonInfo> { buttons[1], buttons[2], buttons[0] });
        }
    }
}
