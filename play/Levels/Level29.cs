/*
 * Builds timed room 29: a quest panel at (0, 9.25) holding a sliding-tile board whose tiles are
 * created hidden and registered with the board. The board and the controller are then linked both
 * ways, and a countdown is put on the first game window.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 29 (timed): after the count, put the sliding tiles back in order.</summary>
    public static class Level29
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController29>(29, true);
            r.level.questPanel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            var board = Add<ST_PuzzleDisplay>(Obj("Puzzle", r.level.questPanel));
            board.tileSize = 1.5f;
            board.levelController = r.level;
            board.whitePart = Add<SpriteRenderer>(Obj("WhitePart", board.transform));
            // The loop runs from 1 to one below Width*Height, so it makes one tile fewer than the
            // board has cells and leaves an empty slot; a 3 by 3 board gets Tile1 to Tile8.
            for (int i = 1; i < board.Width * board.Height; i++)
            {
                var tile = r.Obj("Tile" + i, 0f, 0f, "Untagged", board.transform);
                tile.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
                tile.AddComponent<MeshCollider>();
                var t = tile.GetComponent<SpriteRenderer>();
                // Each tile's sprite starts disabled.
                t.enabled = false;
                board.allPuzzleTile.Add(t);
            }
            Set(r.level, "puzzleDisplay", board);
            r.Countdown(r.windows.gameWindows[0].transform, "CountBeforeGame");
        }
    }
}
