using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 56: press the four buttons in the order 2, 4, 1, 3; a wrong press starts the order again.</summary>
    public static class Level56
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController56>(56);
            var buttons = new List<GameObject>();
            for (int i = 1; i <= 4; i++) buttons.Add(r.Obj("Button" + i, -2.1f + 1.4f * (i - 1), -1.5f));
            Set(r.level, "l_winButtons", new List<GameObject> { buttons[1], buttons[3], buttons[0], buttons[2] });
        }
    }
}
