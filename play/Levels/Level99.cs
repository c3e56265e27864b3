using DraleRa;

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
            Level39.Stacks(r, ("Cell1", -1f, 1f, true), ("FinishCell", 0f, 1f, false), ("Cell2", 1f, 1f, true), ("Cell3", -1f, 0f, true),
                ("MidCell", 0f, 0f, false), ("Cell4", 1f, 0f, true), ("Cell5", 0f, -1f, true));
            r.Countdown(r.windows.gameWindows[0].transform);
        }
    }
}
