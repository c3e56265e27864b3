using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 99, timed card stacks: a tap on an empty cell with cards beside it on two sides or more pulls them onto it;
    /// all cards must end on the finish cell. Cells on the quest panel:
    ///   Card1 (-1,1)  | FinishCell (0,1) | Card2 (1,1)
    ///   Card3 (-1,0)  | MidCell (0,0)    | Card4 (1,0)
    ///                 | Card5 (0,-1)
    /// MidCell, then FinishCell wins; FinishCell first leaves MidCell as the last move, which loses.
    /// </summary>
    public static class Level99
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController99>(99, true, 30f);
            var panel = Obj("QuestPanel").transform;
            var stopka = Add<StopkaController>("StopkaController");
            Set(stopka, "c_gameController", r.game);
            stopka.levelController = r.level;
            stopka.rayLength = 1f;
            r.level.stopkaController = stopka;
            r.touch.stopkaGame = true;
            r.touch.stopkaController = stopka;
            int layer = LayerMask.NameToLayer("CellObject");
            foreach (var (name, x, y) in new[] { ("Card1", -1f, 1f), ("FinishCell", 0f, 1f), ("Card2", 1f, 1f), ("Card3", -1f, 0f),
                ("MidCell", 0f, 0f), ("Card4", 1f, 0f), ("Card5", 0f, -1f) })
            {
                bool card = name.StartsWith("Card");
                var cell = r.Obj(card ? "Cell" + name.Substring(4) : name, x, y, "CellObject", panel);
                cell.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                cell.layer = layer;
                var info = cell.AddComponent<CellObject>();
                info.info = new CellObjectInfo { isFinish = name == "FinishCell", pos = cell.transform };
                stopka.cellObjInfo.Add(info);
                if (!card) continue;
                var stack = r.Obj(name, x, y, "StopkaObject", panel);
                stack.transform.localScale = cell.transform.localScale;
                stack.layer = layer;
                Obj("Sprite", stack.transform).AddComponent<SpriteRenderer>();
                stopka.moveObjectsList.Add(stack.transform);
            }
            panel.position = new Vector3(0f, 9.25f, 0f);
            r.level.questPanel = panel;
            Level39.Countdown(r.level);
        }
    }
}
