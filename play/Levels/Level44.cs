using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 44, timed: a shuffled 3x3 sliding-tile board comes down on its panel, counts 3-2-1, and leaves when it is whole.</summary>
    public static class Level44
    {
        public static void Build() { Level14.Board(Frame.Build<LevelController44>(44, true, 60f), -1.5f); }
    }
}
