using System.Linq;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 43: "Button" opens the code panel; the code ("21") tapped on its keys opens the door.</summary>
    public static class Level43
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController43>(43);
            Keypad(r);
        }

        /// <summary>
        /// The code panel (closed): keys Key1-Key4 with their digits, ExitCodeButton, and the right and wrong marks; and the Button that
        /// opens it. On the controller's codePanel, and its buttonsSprites with the <paramref name="others"/> (rooms 43, 50, 83, 97).
        /// </summary>
        internal static CodePanel Keypad<T>(Room<T> r, params Collider2D[] others) where T : ILevelController
        {
            var codePanel = Add<CodePanel>("CodePanel");
            codePanel.panel = Obj("Panel", codePanel.transform);
            for (int i = 1; i <= 4; i++)
            {
                var key = r.Obj("Key" + i, -2.5f + i, -2f, "QuestObject", codePanel.panel.transform);
                key.GetComponent<SpriteRenderer>().enabled = false;
                key.AddComponent<Level6ButtonInfo>().num = i.ToString();
            }
            r.Obj("ExitCodeButton", 0f, -3.2f, "QuestObject", codePanel.panel.transform);
            codePanel.rightObj = Obj("Right", codePanel.panel.transform, false);
            codePanel.wrongObj = Obj("Wrong", codePanel.panel.transform, false);
            codePanel.panel.SetActive(false);
            Set(r.level, "codePanel", codePanel);
            Set(r.level, "buttonsSprites", new[] { r.Obj("Button", 1.8f, 0f).GetComponent<Collider2D>() }.Concat(others).ToArray());
            return codePanel;
        }
    }
}
