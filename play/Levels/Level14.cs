using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 14: a timed sliding-tile board on a panel that comes down, counts 3-2-1, and leaves when the board is whole.</summary>
    public static class Level14
    {
        public static void Build() { Board(Frame.Build<LevelController14>(14, true, 60f), 0f); }

        /// <summary>
        /// The 3x3 board (tiles named <paramref name="tiles"/>1-8, off until the count ends) at height <paramref name="y"/> on its quest panel,
        /// with the count-down, for a room controller with questPanel and puzzleDisplay (rooms 14, 44, 74, 89, 104).
        /// </summary>
        internal static void Board<T>(Room<T> r, float y, string tiles = "Tile") where T : ILevelController
        {
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            var board = Add<ST_PuzzleDisplay>("Board", panel);
            board.transform.localPosition = new Vector3(0f, y, 0f);
            board.levelController = r.level;
            for (int i = 1; i <= 8; i++)
            {
                var tile = r.Obj(tiles + i, 0f, 0f, "Untagged", board.transform);
                tile.AddComponent<MeshCollider>();
                var piece = tile.GetComponent<SpriteRenderer>();
                piece.enabled = false;
                board.allPuzzleTile.Add(piece);
            }
            board.whitePart = Add<SpriteRenderer>("WhitePart", board.transform);
            Set(r.level, "questPanel", panel);
            Set(r.level, "puzzleDisplay", board);
            r.Countdown(r.windows.gameWindows[0].transform);
        }
    }
}
