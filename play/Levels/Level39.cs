using DraleRa;
using UnityEngine;
using UnityEngine.UI;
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
            var panel = Obj("QuestPanel").transform;
            var stopka = Add<StopkaController>("StopkaController");
            Set(stopka, "c_gameController", r.game);
            stopka.levelController = r.level;
            stopka.rayLength = 1f;
            r.level.stopkaController = stopka;
            r.touch.stopkaGame = true;
            r.touch.stopkaController = stopka;
            int layer = LayerMask.NameToLayer("CellObject");
            foreach (var (name, x, y, card) in new[] { ("Cell1", -1f, 0f, true), ("FinishCell", 0f, 0f, false), ("Cell2", 1f, 0f, true),
                ("Cell3", -1f, -1f, true), ("MidCell", 0f, -1f, false), ("Cell4", 1f, -1f, true) })
            {
                var cell = Piece(r, name, panel, x, y, "CellObject", layer).AddComponent<CellObject>();
                cell.info = new CellObjectInfo { isFinish = name == "FinishCell", pos = cell.transform };
                stopka.cellObjInfo.Add(cell);
                if (!card) continue;
                var stack = Piece(r, "Card" + name.Substring(4), panel, x, y, "StopkaObject", layer);
                Obj("Sprite", stack.transform).AddComponent<SpriteRenderer>();
                stopka.moveObjectsList.Add(stack.transform);
            }
            panel.position = new Vector3(0f, 9.25f, 0f);
            r.level.questPanel = panel;
            Countdown(r.level);
        }

        static GameObject Piece<T>(Room<T> r, string name, Transform panel, float x, float y, string tag, int layer) where T : ILevelController
        {
            var g = r.Obj(name, x, y, tag, panel);
            g.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
            g.layer = layer;
            return g;
        }

        /// <summary>The count-down panel of a timed mini-game ("3, 2, 1", then the words of a win or a loss).</summary>
        internal static void Countdown(ILevelController level)
        {
            var count = Obj("CountPanel", GameObject.Find("GameWindow").transform, false);
            var text = new GameObject("CountText", typeof(RectTransform)).AddComponent<Text>();
            text.transform.SetParent(count.transform, false);
            Set(level, "countPanelUI", count);
            Set(level, "countTextUI", text);
        }
    }
}
