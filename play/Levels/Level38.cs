/*
 * Builds room 38: a code beginning with "2", and the shared nine-digit keypad, built with a null
 * parent, as the controller's buttons.
 */
using DraleRa;

namespace Play.Levels
{
    /// <summary>Room 38: enter 21 on the digits.</summary>
    public static class Level38
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController38>(38);
            r.level.firstNumber = "2";
            r.level.buttonsSprites = Level36.Keypad(r, null);
        }
    }
}
