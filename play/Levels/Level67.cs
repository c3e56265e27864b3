using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 67: four round lamps change colour at each tap; each must be tapped exactly its number of times
    /// (Lamp1 3, Lamp2 1, Lamp3 4, Lamp4 2). One tap too many blacks it out and its count starts again.
    /// </summary>
    public static class Level67
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController67>(67);
            foreach (string colour in new[] { "Red", "Green", "Blue", "Yellow" }) r.level.l_sprites.Add(Blank(colour));
            int[] taps = { 3, 1, 4, 2 };
            var lamps = new List<Level67ButtonInfo>();
            for (int i = 0; i < taps.Length; i++)
            {
                var lamp = Obj("Lamp" + (i + 1), null, -1.8f + 1.2f * i, -1.5f, "QuestObject");
                lamp.AddComponent<CircleCollider2D>();
                var info = lamp.AddComponent<Level67ButtonInfo>();
                Set(info, "m_tapCount", taps[i]);
                Set(info, "m_spriteRenderer", lamp.AddComponent<SpriteRenderer>());
                Set(info, "m_levelController67", r.level);
                lamps.Add(info);
            }
            Set(r.level, "l_level67ButttonInfo", lamps);
        }
    }
}
