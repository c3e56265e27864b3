using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 64, the safe cracker (20 s): after the count 3-2-1, each tap on the safe drops the pin one row; the row's bar
    /// must be away to the right then, or the room starts again. The bars keep one beat of 0.9 s: the rows 1 and 3 are
    /// clear in the first half of each 1.8 s, the rows 2 and 4 in the second half.
    /// </summary>
    public static class Level64
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController64>(64, true, 20f);
            var panel = Obj("QuestSafeCracker", null, 0f, 9.25f).transform;
            var safe = Add<SafeCrackerController>("SafeCrackerController", panel);
            r.Countdown(r.windows.gameWindows[0].transform, "CountBeforeGame");

            var pin = r.Obj("Pin", 0f, 0f, "Untagged", panel);
            pin.transform.localPosition = new Vector3(0f, 2.4f, 0f);
            pin.transform.localScale = new Vector3(0.3f, 0.3f, 1f);

            var moves = new List<MoveObjectControll>();
            for (int i = 0; i < 4; i++)
            {
                var bar = r.Obj("Bar" + (i + 1), 0f, 0f, "Player", panel);
                bar.transform.localPosition = new Vector3(i % 2 == 0 ? 0f : 2f, 2.4f - 0.96f * (i + 1), 0f);
                bar.transform.localScale = new Vector3(0.8f, 0.4f, 1f);
                float to = i % 2 == 0 ? 2f : 0f;
                moves.Add(Level19.Bar(bar, 0.3f, 0.9f, 2f - to, to));
            }
            var button = r.Obj("SafeButton", 0f, 0f, "Button", panel);
            button.transform.localPosition = new Vector3(0f, -3f, 0f);
            button.transform.localScale = new Vector3(2.5f, 1f, 1f);
            Level19.Safe(r, panel, safe, pin.transform, pin, Obj("PinSprite", pin.transform), button.GetComponent<Collider2D>(), moves);
        }
    }
}
