using DraleRa;
using UnityEngine;
using UnityEngine.UI;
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
            for (int i = 1; i < board.Width * board.Height; i++)
            {
                var tile = r.Obj("Tile" + i, 0f, 0f, "Untagged", board.transform);
                tile.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
                tile.AddComponent<MeshCollider>();
                var t = tile.AddComponent<ST_PuzzleTile>();
                t.enabled = false;
                board.allPuzzleTile.Add(t);
            }
            Set(r.level, "puzzleDisplay", board);
            CountBeforeGame(r.level, r.game);
        }

        /// <summary>The count before a timed mini-game starts: its panel and its text (rooms 29 and 34).</summary>
        public static void CountBeforeGame(Component level, GameController game)
        {
            var panel = Obj("CountBeforeGame", game.windowController.gameWindows[0].transform, false);
            var text = new GameObject("CountText", typeof(RectTransform));
            text.transform.SetParent(panel.transform, false);
            Set(level, "countPanelUI", panel);
            Set(level, "countTextUI", text.AddComponent<Text>());
        }
    }
}
