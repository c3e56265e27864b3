/*
 * Builds room 31: three hidden arrow buttons, each carrying its direction and collected in
 * collidersOff, and the four-step answer left, up, right, up in rightList.
 */
using DraleRa;
using UnityEngine;

namespace Play.Levels
{
    /// <summary>Room 31: press the arrow buttons in the right order: left, up, right, up.</summary>
    public static class Level31
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController31>(31);
            string[] names = { "LeftButton", "UpButton", "RightButton" };
            for (int i = 0; i < 3; i++)
            {
                // Buttons step 1.5 from x -1.5, giving -1.5, 0 and 1.5 on y -2.
                var button = r.Obj(names[i], -1.5f + 1.5f * i, -2f);
                button.GetComponent<SpriteRenderer>().enabled = false;
                // The cast turns index i into the enum value with that number, so reordering names
                // changes which direction each button reports.
                button.AddComponent<Level31ButtonInfo>().buttonInfo = new Level31Info { buttons = (Level31Info.Buttons)i };
                r.level.collidersOff.Add(button.GetComponent<BoxCollider2D>());
            }
            foreach (var b in new[] { Level31Info.Buttons.left, Level31Info.Buttons.up, Level31Info.Buttons.right, Level31Info.Buttons.up })
                r.level.rightList.Add(new Level31Info { buttons = b });
        }
    }
}
