using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 69, the card stacks (30 s): a board of 4 x 3 cells (Cell{column}{row}) with six cards. A tap on an empty cell
    /// that has cards next to it on two or more sides gathers them there; all cards must end in one stack on Cell21.
    /// </summary>
    public static class Level69
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController69>(69, true, 30f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            r.level.questPanel = panel;
            var count = Obj("CountBeforeGame", r.windows.gameWindows[0].transform, false);
            Set(r.level, "countPanelUI", count);
            var text = new GameObject("CountText", typeof(RectTransform));
            text.transform.SetParent(count.transform, false);
            Set(r.level, "countTextUI", text.AddComponent<Text>());

            var stopka = Add<StopkaController>("StopkaController");
            Set(stopka, "c_gameController", r.game);
            stopka.levelController = r.level;
            r.level.stopkaController = stopka;
            r.touch.stopkaGame = true;
            r.touch.stopkaController = stopka;
            int layer = LayerMask.NameToLayer("CellObject");
            // The cards come first, so that a tap on a covered cell finds the card, which the touch leaves alone.
            int[,] cards = { { 0, 0 }, { 2, 0 }, { 1, 1 }, { 3, 1 }, { 0, 2 }, { 2, 2 } };
            for (int i = 0; i < cards.GetLength(0); i++)
            {
                var card = Obj("Card" + (i + 1), panel, 0f, 0f, "StopkaObject");
                card.transform.localPosition = Cell(cards[i, 0], cards[i, 1]);
                card.layer = layer;
                card.AddComponent<BoxCollider2D>();
                Add<SpriteRenderer>("Sprite", card.transform).sprite = Blank("card");
                stopka.moveObjectsList.Add(card.transform);
            }
            for (int x = 0; x < 4; x++)
                for (int y = 0; y < 3; y++)
                {
                    var cell = r.Obj("Cell" + x + y, 0f, 0f, "CellObject", panel);
                    cell.transform.localPosition = Cell(x, y);
                    cell.layer = layer;
                    var info = cell.AddComponent<CellObject>();
                    info.info = new CellObjectInfo { isFinish = x == 2 && y == 1, pos = cell.transform };
                    stopka.cellObjInfo.Add(info);
                }
        }

        static Vector3 Cell(int x, int y) { return new Vector3(-2.1f + 1.4f * x, -3f + 1.4f * y, 0f); }
    }
}
