using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 94: room 49's safe cracker (three bars, SafeButton), timed 30 s.</summary>
    public static class Level94
    {
        public static void Build()
        {
            Level49.SafeCracker(Frame.Build<LevelController94>(94, true, 30f));
        }
    }
}
