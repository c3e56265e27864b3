/*
 * Builds room 62's five buttons, one per CountEnum value cast from 0 to 4. The controller gets
 * their colliders and the winning order as a list of enum values.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 62: five buttons A to E pressed in the order B, D, A, E, C open the door; a wrong one starts the order again.</summary>
    public static class Level62
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController62>(62);
            var colliders = new List<Collider2D>();
            for (int i = 0; i < 5; i++)
            {
                // The enum value cast from i goes into both the object's name and the button's
                // info, tying each collider to one value.
                var kind = (Level62ButtonInfo.CountEnum)i;
                var button = r.Obj("Button" + kind, -2f + i, -1.5f);
                button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var sprite = button.GetComponent<SpriteRenderer>();
                // The button's renderer starts hidden, and the same renderer is stored in the info
                // as m_sprite.
                sprite.enabled = false;
                button.AddComponent<Level62ButtonInfo>().info = new Level62ButtonInfo.Info { m_countEnum = kind, m_sprite = sprite };
                colliders.Add(button.GetComponent<Collider2D>());
            }
            Set(r.level, "l_collidersOff", colliders);
            // This list sets the required sequence B, D, A, E, C, which differs from the order of
            // the buttons on screen.
            Set(r.level, "l_winList", new List<Level62ButtonInfo.CountEnum>
            {
                Level62ButtonInfo.CountEnum.B, Level62ButtonInfo.CountEnum.D, Level62ButtonInfo.CountEnum.A,
                Level62ButtonInfo.CountEnum.E, Level62ButtonInfo.CountEnum.C
            });
        }
    }
}
