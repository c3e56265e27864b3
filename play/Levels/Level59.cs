/*
 * Builds room 59's timed sliding-tile board: a 60-second frame, a quest panel at y 9.25, and an
 * ST_PuzzleDisplay holding eight tile sprites plus a white part. The board is handed to the
 * controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 59, timed: the sliding-tile board (Tile1-Tile8, shuffled) must be put back in order before the time runs out.</summary>
    public static class Level59
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController59>(59, true, 60f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            r.level.questPanel = panel;
            var board = Obj("Board", panel, 0f, 7.75f).AddComponent<ST_PuzzleDisplay>();
            board.tileSize = 1.1f;
            board.levelController = r.level;
            // Tiles are added from Tile1 to Tile8, so allPuzzleTile index k holds tile k + 1.
            for (int i = 1; i <= 8; i++)
            {
                var tile = Obj("Tile" + i, board.transform);
                // The scale of 1.1 matches the board's tileSize set above.
                tile.transform.localScale = new Vector3(1.1f, 1.1f, 1f);
                var piece = tile.AddComponent<SpriteRenderer>();
                piece.sprite = Blank("tile" + i);
                tile.AddComponent<BoxCollider2D>();
                tile.AddComponent<MeshCollider>();
                board.allPuzzleTile.Add(piece);
            }
            board.whitePart = Obj("WhitePart", board.transform).AddComponent<SpriteRenderer>();
            Set(r.level, "puzzleDisplay", board);
            // The countdown goes under the object named GameCanvas, looked up by name while
            // building, as in room 54.
            r.Countdown(GameObject.Find("GameCanvas").transform);
        }
    }
}
