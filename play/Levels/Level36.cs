/*
 * Builds room 36 and provides the shared nine-digit keypad builder. Room 36 has one button, whose
 * collider is the controller's only buttonsSprites entry. It also gets a code panel with right and
 * wrong marks, a keypad and an exit button. Rooms 32 and 38 call Keypad with their own parents.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 36: the button opens the code panel; enter 21.</summary>
    public static class Level36
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController36>(36);
            // firstNumber "2" is the first digit of the code 21.
            r.level.firstNumber = "2";
            var button = r.Obj("Button", -2f, -2f);
            r.level.buttonsSprites = new Collider2D[] { button.GetComponent<BoxCollider2D>() };
            var codePanel = Add<CodePanel>("CodePanel");
            codePanel.panel = Obj("Panel", codePanel.transform, false);
            codePanel.rightObj = Obj("Right", codePanel.panel.transform, false);
            codePanel.wrongObj = Obj("Wrong", codePanel.panel.transform, false);
            Keypad(r, codePanel.panel.transform);
            r.Obj("ExitCodeButton", 2.2f, 3.2f, "QuestObject", codePanel.panel.transform);
            r.level.codePanel = codePanel;
        }

        /// <summary>Digits 1 to 9 on a grid around the parent, each with its number and a sprite shown while pressed (rooms 32, 36, 38).</summary>
        public static Collider2D[] Keypad<T>(Room<T> r, Transform parent) where T : ILevelController
        {
            var colliders = new Collider2D[9];
            for (int n = 1; n <= 9; n++)
            {
                var digit = r.Obj(n.ToString(), 0f, 0f, "QuestObject", parent);
                // Digits fill rows of three: column (n-1)%3 and row (n-1)/3, 1.2 apart, centred on
                // the parent. Digit 1 lands at (-1.2, 1.2), 5 at (0, 0) and 9 at (1.2, -1.2).
                digit.transform.localPosition = new Vector3(-1.2f + 1.2f * ((n - 1) % 3), 1.2f - 1.2f * ((n - 1) / 3), 0f);
                digit.GetComponent<SpriteRenderer>().enabled = false;
                // Each digit carries its own number as a string.
                digit.AddComponent<Level6ButtonInfo>().num = n.ToString();
                // Index n-1 puts digit 1 at index 0, so the returned array runs 1 to 9.
                colliders[n - 1] = digit.GetComponent<BoxCollider2D>();
            }
            return colliders;
        }
    }
}
