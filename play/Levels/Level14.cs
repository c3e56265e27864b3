using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 14: a timed sliding-tile board on a panel that comes down, counts 3-2-1, and leaves when the board is whole.</summary>
    public static class Level14
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController14>(14, true, 60f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f);
            var board = Add<ST_PuzzleDisplay>("Board", panel.transform);
            board.levelController = r.level;
            for (int i = 1; i <= 8; i++)
            {
                var tile = r.Obj("Tile" + i, 0f, 0f, "Untagged", board.transform);
                tile.AddComponent<MeshCollider>();
                board.allPuzzleTile.Add(tile.AddComponent<ST_PuzzleTile>());
                board.allPuzzleTile[i - 1].enabled = false;
            }
            board.whitePart = Add<SpriteRenderer>("WhitePart", board.transform);
            r.level.questPanel = panel.transform;
            var count = Obj("CountPanel", r.windows.gameWindows[0].transform, false);
            Set(r.level, "puzzleDisplay", board);
            Set(r.level, "countPanelUI", count);
            var text = new GameObject("CountText", typeof(RectTransform));
            text.transform.SetParent(count.transform, false);
            Set(r.level, "countTextUI", text.AddComponent<Text>());
        }
    }
}
