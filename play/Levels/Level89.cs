using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 89, timed: a shuffled 3x3 board of solitaire cards comes down on its panel, counts 3-2-1, and leaves when the cards are in order.</summary>
    public static class Level89
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController89>(89, true, 60f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            var board = Add<ST_PuzzleDisplay>("Board", panel);
            board.transform.localPosition = new Vector3(0f, -1.5f, 0f);
            board.levelController = r.level;
            for (int i = 1; i <= 8; i++)
            {
                var tile = r.Obj("Card" + i, 0f, 0f, "Untagged", board.transform);
                tile.AddComponent<MeshCollider>();
                var piece = tile.AddComponent<ST_PuzzleTile>();
                piece.enabled = false;
                board.allPuzzleTile.Add(piece);
            }
            board.whitePart = Add<SpriteRenderer>("WhitePart", board.transform);
            r.level.questPanel = panel;
            Set(r.level, "puzzleDisplay", board);
            Level39.Countdown(r.level);
        }
    }
}
