using DraleRa;
using UnityEngine;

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
            r.Countdown(r.windows.gameWindows[0].transform, "CountBeforeGame");
            Level24.Board(r, 4, 3, new Vector2(-2.1f, -3f), 1.4f, (2, 1), (0, 0), (2, 0), (1, 1), (3, 1), (0, 2), (2, 2));
        }
    }
}
