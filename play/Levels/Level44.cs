using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 44, timed: a shuffled 3x3 sliding-tile board comes down on its panel, counts 3-2-1, and leaves when it is whole.</summary>
    public static class Level44
    {
        public static void Build() { Board(Frame.Build<LevelController44>(44, true, 60f)); }

        /// <summary>The board on its panel, for a room controller with questPanel, puzzleDisplay and the count-down (rooms 44, 74).</summary>
        internal static void Board<T>(Room<T> r) where T : ILevelController
        {
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            var board = Add<ST_PuzzleDisplay>("Board", panel);
            board.transform.localPosition = new Vector3(0f, -1.5f, 0f);
            board.levelController = r.level;
            for (int i = 1; i <= 8; i++)
            {
                var tile = r.Obj("Tile" + i, 0f, 0f, "Untagged", board.transform);
                tile.AddComponent<MeshCollider>();
                var piece = tile.AddComponent<ST_PuzzleTile>();
                piece.enabled = false;
                board.allPuzzleTile.Add(piece);
            }
            board.whitePart = Add<SpriteRenderer>("WhitePart", board.transform);
            Set(r.level, "questPanel", panel);
            Set(r.level, "puzzleDisplay", board);
            Level39.Countdown(r.level);
        }
    }
}
