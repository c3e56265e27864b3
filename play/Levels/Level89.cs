using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 89, timed: a shuffled 3x3 board of solitaire cards (Card1-Card8) comes down on its panel, counts 3-2-1, and leaves when the cards are in order.</summary>
    public static class Level89
    {
        public static void Build() { Level14.Board(Frame.Build<LevelController89>(89, true, 60f), -1.5f, "Card"); }
    }
}
