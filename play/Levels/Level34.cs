using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 34 (timed): the safe-cracker. Three bars swing left and right under the pin; each tap on the safe drops the pin
    /// one row and stops that row's bar. Tap while the bars rest at a side; a bar that meets the pin loses the game.
    /// </summary>
    public static class Level34
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController34>(34, true);
            var panel = Obj("QuestSafeCracker", null, 0f, 0f).transform;
            r.Countdown(r.windows.gameWindows[0].transform, "CountBeforeGame");

            var safe = Add<SafeCrackerController>("SafeCracker");
            var pin = Obj("Pin", panel, 0f, 3f);
            var body = r.Obj("PinBody", 0f, 3f, "Untagged", pin.transform);
            body.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            var movers = new List<MoveObjectControll>();
            for (int i = 1; i <= 3; i++)
            {
                var row = Obj("Row" + i, panel, -2f, 3f - 0.96f * i);
                var bar = r.Obj("Bar" + i, -2f, 3f - 0.96f * i, "Player", row.transform);
                bar.transform.localScale = new Vector3(1.2f, 0.5f, 1f);
                movers.Add(Level19.Bar(row, 1f, 2f, -2f, 2f));
            }
            var click = r.Obj("ClickCollider", 0f, -2.2f, "Button", panel);
            click.transform.localScale = new Vector3(5f, 3f, 1f);
            Level19.Safe(r, panel, safe, pin.transform, body, body, click.GetComponent<BoxCollider2D>(), movers);
            panel.position = new Vector3(0f, 9.25f, 0f);
        }
    }
}
