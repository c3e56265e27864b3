using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 54, timed card stacks: a tap on an empty cell with cards beside it on two sides or more pulls them onto it;
    /// every card must end on the finish cell. Cells (local, on the quest panel):
    ///   Cell1 (-1,-1) card | FinishCell (0,-1) | Cell2 (1,-1) card
    ///   Cell3 (-1,-2) card | LowCell (0,-2)
    ///                        Cell4 (0,-3) card
    /// LowCell, then FinishCell wins; FinishCell first leaves LowCell as the last move, which loses.
    /// </summary>
    public static class Level54
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController54>(54, true, 60f);
            var panel = Obj("QuestPanel", null, 0f, 9.25f).transform;
            r.level.questPanel = panel;
            var stopka = Add<StopkaController>("StopkaController");
            Set(stopka, "c_gameController", r.game);
            stopka.levelController = r.level;
            stopka.rayLength = 1f;
            r.level.stopkaController = stopka;
            r.touch.stopkaGame = true;
            r.touch.stopkaController = stopka;
            int layer = LayerMask.NameToLayer("CellObject");
            var cells = new (string name, float x, float y, bool card)[]
            {
                ("Cell1", -1f, -1f, true), ("FinishCell", 0f, -1f, false), ("Cell2", 1f, -1f, true),
                ("Cell3", -1f, -2f, true), ("LowCell", 0f, -2f, false), ("Cell4", 0f, -3f, true)
            };
            foreach (var c in cells)
            {
                var cell = Piece(c.name, panel, c.x, c.y, "CellObject", layer);
                var cellObject = cell.AddComponent<CellObject>();
                cellObject.info = new CellObjectInfo { isFinish = c.name == "FinishCell", pos = cell.transform };
                stopka.cellObjInfo.Add(cellObject);
                if (!c.card) continue;
                var card = Piece("Card" + c.name.Substring(4), panel, c.x, c.y, "StopkaObject", layer);
                Obj("Sprite", card.transform).AddComponent<SpriteRenderer>().sprite = Blank("card");
                stopka.moveObjectsList.Add(card.transform);
            }
            Countdown(r.level);
        }

        /// <summary>The count-down panel of a timed mini-game: "3, 2, 1", then the words of a win or a loss.</summary>
        internal static void Countdown(ILevelController level)
        {
            var countPanel = Obj("CountPanel", GameObject.Find("GameCanvas").transform, false);
            var text = new GameObject("CountText", typeof(RectTransform)).AddComponent<Text>();
            text.transform.SetParent(countPanel.transform, false);
            Set(level, "countPanelUI", countPanel);
            Set(level, "countTextUI", text);
        }

        static GameObject Piece(string name, Transform panel, float x, float y, string tag, int layer)
        {
            var g = Obj(name, panel);
            g.tag = tag;
            g.transform.localPosition = new Vector3(x, y, 0f);
            g.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            g.layer = layer;
            g.AddComponent<SpriteRenderer>().sprite = Blank(tag);
            g.AddComponent<BoxCollider2D>();
            return g;
        }
    }
}
