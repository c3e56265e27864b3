using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 61: each tap turns a tile to its next picture; every tile must show its own picture, and the arrow, on its
    /// third picture, must be turned round by shaking the phone.
    /// </summary>
    public static class Level61
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController61>(61);
            for (int i = 0; i < 4; i++) r.level.l_sprites.Add(Blank("Picture" + i));
            // name, picture to show (taps - 1), and whether its side is checked after a shake
            var tiles = new (string name, int win, bool turn)[] { ("Tile1", 1, false), ("Tile2", 0, false), ("Arrow", 2, true) };
            var infos = new List<Level61ButtonInfo>();
            for (int i = 0; i < tiles.Length; i++)
            {
                var tile = r.Obj(tiles[i].name, -1.2f + 1.2f * i, -1.5f).AddComponent<Level61ButtonInfo>();
                tile.info = new Level61ButtonInfo.Info
                {
                    m_spriteRenderer = tile.GetComponent<SpriteRenderer>(), m_winCount = tiles[i].win, b_isWinButton = true,
                    b_isNeedToCheckScale = tiles[i].turn, m_counterForScale = -1, b_isCurrentRotTrue = !tiles[i].turn, m_levelController61 = r.level
                };
                infos.Add(tile);
            }
            Set(r.level, "l_level61ButtonInfo", infos);
        }
    }
}
