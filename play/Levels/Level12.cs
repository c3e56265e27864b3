/*
 * Builds room 12's keypad: nine hidden buttons whose colliders fill the controller's array by
 * index.
 */
using DraleRa;
using UnityEngine;

namespace Play.Levels
{
    /// <summary>Room 12: a keypad of nine buttons; the seven-digit code opens the door.</summary>
    public static class Level12
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController12>(12);
            r.level.buttonsSprites = new Collider2D[9];
            for (int n = 1; n <= 9; n++)
            {
                // Row by row on a 3x3 grid; button 5 gives (5-1)%3=1 and (5-1)/3=1, so it sits at
                // (0, -1.7).
                var button = r.Obj("Button" + n, -1.2f + 1.2f * ((n - 1) % 3), -0.6f - 1.1f * ((n - 1) / 3));
                button.GetComponent<SpriteRenderer>().enabled = false;
                // The digit is kept as text, and it matches index n-1 in buttonsSprites.
                button.AddComponent<Level6ButtonInfo>().num = n.ToString();
                r.level.buttonsSprites[n - 1] = button.GetComponent<Collider2D>();
            }
        }
    }
}
