using DraleRa;
using UnityEngine;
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
            r.Countdown(r.windows.gameWindows[0].transform);
            Board(r, 3, 3, new Vector2(-1.6f, -1.2f), 1.6f, (1, 2), (0, 0), (0, 1), (0, 2), (1, 0), (2, 1));
        }

        /// <summary>
        /// The card stacks on a board of columns x rows cells Cell{x}{y}, the first at <paramref name="corner"/> on the quest panel and
        /// <paramref name="step"/> apart, with a card on each cell of <paramref name="cards"/>; all must end on <paramref name="finish"/> (rooms 24 and 69).
        /// </summary>
        internal static void Board<T>(Room<T> r, int columns, int rows, Vector2 corner, float step, (int x, int y) finish,
            params (int x, int y)[] cards) where T : ILevelController
        {
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            Set(r.level, "questPanel", panel);
            var stopka = r.Stopka();
            int layer = LayerMask.NameToLayer("CellObject");
            Vector3 Cell(int x, int y) => new Vector3(corner.x + step * x, corner.y + step * y, 0f);

            // Cards first, so that a tap on a covered cell finds the card (which the touch ignores).
            for (int i = 0; i < cards.Length; i++)
            {
                var card = Obj("Card" + (i + 1), panel, 0f, 0f, "StopkaObject");
                card.transform.localPosition = Cell(cards[i].x, cards[i].y);
                card.layer = layer;
                card.AddComponent<BoxCollider2D>();
                Add<SpriteRenderer>("Sprite", card.transform).sprite = Blank("card");
                stopka.moveObjectsList.Add(card.transform);
            }
            for (int x = 0; x < columns; x++)
                for (int y = 0; y < rows; y++)
                {
                    var cell = r.Obj("Cell" + x + y, 0f, 0f, "CellObject", panel);
                    cell.transform.localPosition = Cell(x, y);
                    cell.layer = layer;
                    var info = cell.AddComponent<CellObject>();
                    info.info = new CellObjectInfo { isFinish = (x, y) == finish, pos = cell.transform };
                    stopka.cellObjInfo.Add(info);
                }
        }
    }
}
