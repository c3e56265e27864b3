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
            r.level.codePanel = Level43.Keypad(r, 4);
            foreach (var key in r.level.codePanel.GetComponentsInChildren<Level6ButtonInfo>(true))
                key.m_spriteRend = key.GetComponent<SpriteRenderer>();
            r.level.buttonsSprites = new Collider2D[] { r.Obj("Button", 1.8f, 0f).GetComponent<BoxCollider2D>() };
        }
    }
}
