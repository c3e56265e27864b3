using DraleRa;

namespace Play.Levels
{
    /// <summary>
    /// Room 104, the last, timed: a shuffled 3x3 sliding-tile board comes down on its panel, counts 3-2-1, and leaves when it is
    /// whole. Its door ends the game: the menu opens on its win window.
    /// </summary>
    public static class Level104
    {
        public static void Build() { Level14.Board(Frame.Build<LevelController104>(104, true, 60f), -1.5f); }
    }
}
