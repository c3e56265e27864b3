using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 24, against the clock: a 3x3 board of cells (Cell{col}{row}) with five cards. A tap on an empty cell with
    /// cards on two or more sides gathers them there; all cards must end in one stack on the finish cell Cell12.
    /// </summary>
    public static class Level24
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController24>(24, true, 30f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            r.level.questPanel = panel;
            var countPanel = Obj("CountPanel", r.windows.gameWindows[0].transform, false);
            Set(r.level, "countPanelUI", countPanel);
            var countText = new GameObject("CountText", typeof(RectTransform));
            countText.transform.SetParent(countPanel.transform, false);
            Set(r.level, "countTextUI", countText.AddComponent<Text>());

            var stopka = Add<StopkaController>("StopkaController");
            Set(stopka, "c_gameController", r.game);
            stopka.levelController = r.level;
            r.level.stopkaController = stopka;
            r.touch.stopkaGame = true;
            r.touch.stopkaController = stopka;
            int layer = LayerMask.NameToLayer("CellObject");

            // Cards first, so that a tap on a covered cell finds the card (which the touch ignores).
            int[,] cards = { { 0, 0 }, { 0, 1 }, { 0, 2 }, { 1, 0 }, { 2, 1 } };
            for (int i = 0; i < cards.GetLength(0); i++)
            {
                var card = Obj("Card" + (i + 1), panel, 0f, 0f, "StopkaObject");
                card.transform.localPosition = Cell(cards[i, 0], cards[i, 1]);
                card.layer = layer;
                card.AddComponent<BoxCollider2D>();
                Add<SpriteRenderer>("Sprite", card.transform).sprite = Blank("card");
                stopka.moveObjectsList.Add(card.transform);
            }
            for (int x = 0; x < 3; x++)
                for (int y = 0; y < 3; y++)
                {
                    var cell = r.Obj("Cell" + x + y, 0f, 0f, "CellObject", panel);
                    cell.transform.localPosition = Cell(x, y);
                    cell.layer = layer;
                    var info = cell.AddComponent<CellObject>();
                    info.info = new CellObjectInfo { isFinish = x == 1 && y == 2, pos = cell.transform };
                    stopka.cellObjInfo.Add(info);
                }
        }

        static Vector3 Cell(int x, int y) { return new Vector3(-1.6f + 1.6f * x, -1.2f + 1.6f * y, 0f); }
    }
}
