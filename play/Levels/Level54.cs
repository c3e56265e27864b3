using DraleRa;
using UnityEngine;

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
            Level39.Stacks(r, ("Cell1", -1f, -1f, true), ("FinishCell", 0f, -1f, false), ("Cell2", 1f, -1f, true),
                ("Cell3", -1f, -2f, true), ("LowCell", 0f, -2f, false), ("Cell4", 0f, -3f, true));
            r.Countdown(GameObject.Find("GameCanvas").transform);
        }
    }
}
