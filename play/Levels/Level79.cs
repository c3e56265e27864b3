using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 79, timed: room 49's safe; each tap on SafeButton drops the key a row, while the bars are away from it.</summary>
    public static class Level79
    {
        public static void Build() { Level49.SafeCracker(Frame.Build<LevelController79>(79, true, 60f)); }
    }
}
