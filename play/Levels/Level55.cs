/*
 * Builds room 55's button and a code panel holding ten digit keys and an exit button. The
 * controller gets the button's collider and the panel's CodePanel.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 55: the button opens a keypad (digits 1-9 in rows from the top, 0 below) where the code 21 opens the door.</summary>
    public static class Level55
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController55>(55);
            var button = r.Obj("Button", 2f, -1.5f);
            // This array holds only the one button's collider; room 6 fills the same field with
            // five.
            r.level.buttonsSprites = new Collider2D[] { button.GetComponent<BoxCollider2D>() };
            var panel = Obj("CodePanel", null, false);
            var code = panel.AddComponent<CodePanel>();
            code.panel = panel;
            code.rightObj = Obj("Right", panel.transform, false);
            code.wrongObj = Obj("Wrong", panel.transform, false);
            r.level.codePanel = code;
            for (int n = 0; n <= 9; n++)
            {
                // Digits 1-9 fill a 3 x 3 grid, where (n - 1) % 3 gives x -1, 0 or 1 and integer
                // division (n - 1) / 3 drops one row per three. So 1 sits at (-1, -0.5), 5 at (0,
                // -1.5) and 9 at (1, -2.5), while 0 sits alone at (0, -3.5).
                var key = r.Obj("Key" + n, n == 0 ? 0f : -1f + (n - 1) % 3, n == 0 ? -3.5f : -0.5f - (n - 1) / 3, "QuestObject", panel.transform);
                key.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                key.GetComponent<SpriteRenderer>().enabled = false;
                // Keys reuse room 6's Level6ButtonInfo, with num set to the digit as text.
                key.AddComponent<Level6ButtonInfo>().num = n.ToString();
            }
            r.Obj("ExitCodeButton", 2f, -3f, "QuestObject", panel.transform);
        }
    }
}
