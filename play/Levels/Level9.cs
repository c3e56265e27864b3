using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 9, solitaire against the clock: tap an empty cell to pull in the stacks that lie next to it on two
    /// or more sides; gather every card on the finish cell (rows A-C from the top, columns 1-3).
    /// </summary>
    public static class Level9
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController9>(9, true, 60f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f);
            r.level.questPanel = panel.transform;
            r.Countdown(null);

            var stopka = r.Stopka();

            int layer = LayerMask.NameToLayer("CellObject");
            foreach (string at in new[] { "B1", "A2", "C3" })
            {
                var card = r.Obj("Card" + at, 0f, 0f, "StopkaObject", panel.transform);
                card.layer = layer;
                card.transform.localPosition = CellAt(at);
                card.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                Add<SpriteRenderer>("Sprite", card.transform);
                stopka.moveObjectsList.Add(card.transform);
            }
            foreach (string row in new[] { "A", "B", "C" })
                for (int col = 1; col <= 3; col++)
                {
                    var cell = r.Obj("Cell" + row + col, 0f, 0f, "CellObject", panel.transform);
                    cell.layer = layer;
                    cell.transform.localPosition = CellAt(row + col);
                    cell.transform.localScale = new Vector3(1.4f, 1.4f, 1f);
                    var info = cell.AddComponent<CellObject>();
                    info.info = new CellObjectInfo { pos = cell.transform, isFinish = row + col == "B3" };
                    stopka.cellObjInfo.Add(info);
                }
        }

        static Vector3 CellAt(string name)
        {
            return new Vector3(1.5f * (name[1] - '2'), 1.5f * ('B' - name[0]), 0f);
        }
    }
}
