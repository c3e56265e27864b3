using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;
using ColorInfo = DraleRa.Level78ColorButtonInfo.ColorInfo;

namespace Play.Levels
{
    /// <summary>
    /// Room 78: a tap on the box opens a board of cells (Cell{column}{row}) to fill by colour, as in a flow puzzle:
    ///   Cell11 red  | Cell21 red  | Cell31 blue
    ///   Cell12 red  | Cell22 blue | Cell32 blue
    /// Pick a colour (RedButton, BlueButton); its first cell goes anywhere, each next one beside a cell of that colour.
    /// Every cell in its own colour opens the door.
    /// </summary>
    public static class Level78
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController78>(78);
            var board = Obj("Board");
            var box = r.Obj("Box", -1.8f, 3.5f);
            var boxInfo = box.AddComponent<Level78ButtonInfo>();
            Set(boxInfo, "m_board", board);
            Set(boxInfo, "m_colliderOwn", box.GetComponent<BoxCollider2D>());
            Set(r.level, "m_board", board);
            Set(r.level, "m_buttonCollider", box.GetComponent<BoxCollider2D>());

            var picks = new List<Level78ColorButtonInfo>();
            foreach (var (name, x, info, color) in new[] { ("RedButton", -0.6f, ColorInfo.Red, Color.red), ("BlueButton", 0.6f, ColorInfo.Blue, Color.blue) })
            {
                var button = r.Obj(name, x, -3.2f, "QuestObject", board.transform);
                button.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                var pick = button.AddComponent<Level78ColorButtonInfo>();
                pick.m_colorInfo = info;
                pick.m_color = color;
                Set(pick, "m_levelController", r.level);
                Set(pick, "m_spriteRend", button.GetComponent<SpriteRenderer>());
                picks.Add(pick);
            }
            Set(r.level, "l_colorBtnInfo", picks);

            ColorInfo[,] target = { { ColorInfo.Red, ColorInfo.Red, ColorInfo.Blue }, { ColorInfo.Red, ColorInfo.Blue, ColorInfo.Blue } };
            for (int row = 0; row < 2; row++)
                for (int col = 0; col < 3; col++)
                {
                    var cell = r.Obj("Cell" + (col + 1) + (row + 1), col - 1f, -1f - row, "QuestObject", board.transform);
                    cell.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                    cell.layer = LayerMask.NameToLayer("CellObject");
                    var paint = Add<SpriteRenderer>("Paint", cell.transform);
                    paint.enabled = false;
                    var info = cell.AddComponent<Level78OtherButtonInfo>();
                    info.m_otherColorInfo = target[row, col];
                    info.rayLength = 0.5f;
                    Set(info, "m_levelController", r.level);
                    Set(info, "m_otherSpriteRend", paint);
                    r.level.l_level78OtherBtnInfo.Add(info);
                }
            board.SetActive(false);
        }
    }
}
