/*
 * Builds four keys whose Level6ButtonInfo carries the digits 1 to 4 with their sprites hidden, and
 * gives their colliders to LevelController96.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 96: the code 21 on the four keys opens the door.</summary>
    public static class Level96
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController96>(96);
            var keys = new Collider2D[4];
            for (int i = 0; i < 4; i++)
            {
                // Keys sit at x = -1.8, -0.6, 0.6 and 1.8.
                var key = r.Obj("Key" + (i + 1), -1.8f + 1.2f * i, -2f);
                key.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var info = key.AddComponent<Level6ButtonInfo>();
                info.num = (i + 1).ToString();
                info.m_spriteRend = key.GetComponent<SpriteRenderer>();
                info.m_spriteRend.enabled = false;
                keys[i] = key.GetComponent<Collider2D>();
            }
            // buttonsSprites receives the colliders, in key order.
            Set(r.level, "buttonsSprites", keys);
        }
    }
}
