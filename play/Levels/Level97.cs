using DraleRa;
using UnityEngine;

namespace Play.Levels
{
    /// <summary>Room 97: "Button" opens the code panel; the code 21 tapped on its keys opens the door.</summary>
    public static class Level97
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController97>(97);
            foreach (var key in Level43.Keypad(r).GetComponentsInChildren<Level6ButtonInfo>(true))
                key.m_spriteRend = key.GetComponent<SpriteRenderer>();
        }
    }
}
