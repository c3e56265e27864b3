using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 39, timed card stacks: a tap on an empty cell with cards beside it on two sides or more pulls them onto it;
    /// all cards must end on the finish cell. Cells on the quest panel:
    ///   Cell1 (-1,0) card | FinishCell (0,0) | Cell2 (1,0) card
    ///   Cell3 (-1,-1) card | MidCell (0,-1)  | Cell4 (1,-1) card
    /// MidCell, then FinishCell wins; FinishCell first leaves MidCell as the last move, which loses.
    /// </summary>
    public static class Level39
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController39>(39, true, 60f);
            Stacks(r, ("Cell1", -1f, 0f, true), ("FinishCell", 0f, 0f, false), ("Cell2", 1f, 0f, true),
                ("Cell3", -1f, -1f, true), ("MidCell", 0f, -1f, false), ("Cell4", 1f, -1f, true));
            r.Countdown(r.windows.gameWindows[0].transform);
        }

        /// <summary>
        /// The card stacks on named cells of the quest panel (local x, y; a card CardN on a cell CellN where <c>card</c>), FinishCell the
        /// one where all must end (rooms 39, 54, 99).
        /// </summary>
        internal static void Stacks<T>(Room<T> r, params (string name, float x, float y, bool card)[] cells) where T : ILevelController
        {
            var panel = Obj("QuestPanel").transform;
            var stopka = r.Stopka();
            stopka.rayLength = 1f;
            int layer = LayerMask.NameToLayer("CellObject");
            foreach (var (name, x, y, card) in cells)
            {
                var cell = Piece(r, name, panel, x, y, "CellObject", layer).AddComponent<CellObject>();
                cell.info = new CellObjectInfo { isFinish = name == "FinishCell", pos = cell.transform };
                stopka.cellObjInfo.Add(cell);
                if (!card) continue;
                var stack = Piece(r, "Card" + name.Substring(4), panel, x, y, "StopkaObject", layer);
                Obj("Sprite", stack.transform).AddComponent<SpriteRenderer>().sprite = Blank("card");
                stopka.moveObjectsList.Add(stack.transform);
            }
            panel.position = new Vector3(0f, 9.25f, 0f);
            Set(r.level, "questPanel", panel);
        }

        static GameObject Piece<T>(Room<T> r, string name, Transform panel, float x, float y, string tag, int layer) where T : ILevelController
        {
            var g = r.Obj(name, x, y, tag, panel);
            g.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            g.layer = layer;
            return g;
        }
    }
}
