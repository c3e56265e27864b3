using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 74, timed: room 44's shuffled 3x3 sliding-tile board (Tile1..Tile8), whole before the time runs out.</summary>
    public static class Level74
    {
        public static void Build() { Level14.Board(Frame.Build<LevelController74>(74, true, 60f), -1.5f); }
    }
}
