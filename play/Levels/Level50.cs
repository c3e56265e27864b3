using DraleRa;
using System.Collections.Generic;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 50: the switcher turns the three lights off and on; each time they come back one stays dark (the 2nd, then the 1st),
    /// which gives the code "21" for the code panel that "Button" opens.
    /// </summary>
    public static class Level50
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController50>(50);
            var switcher = r.Obj("Switcher", -1.8f, 0f);
            Level43.Keypad(r, switcher.GetComponent<BoxCollider2D>());
            var lights = new List<SpriteRenderer>();
            for (int i = 1; i <= 3; i++) lights.Add(Add<SpriteRenderer>("Light" + i));
            Set(r.level, "l_lights", lights);
            Set(r.level, "l_codeLightsNums", new List<int> { 1, 0 });
            Set(r.level, "m_switcherSprRend", switcher.GetComponent<SpriteRenderer>());
        }
    }
}
