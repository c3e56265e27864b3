using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 49, timed safe-cracker: the key (x 0, y 2.5) drops one row (0.96) at each tap on SafeButton, which stops that row's bar.
    /// The three bars come in from the side to the key's column (0.5 s), stay there 0.5 s, go back and wait: the key must drop
    /// while the bars are away; a key that lands on a bar loses and the room starts again.
    /// </summary>
    public static class Level49
    {
        public static void Build()
        {
            SafeCracker(Frame.Build<LevelController49>(49, true, 60f));
        }

        /// <summary>The safe-cracker panel, its key, three bars and SafeButton, on the room's controller (rooms 49, 79 and 94).</summary>
        internal static void SafeCracker<T>(Room<T> r) where T : ILevelController
        {
            var panel = Obj("QuestSafeCracker").transform;
            var safe = Add<SafeCrackerController>("SafeCracker", panel);
            var key = r.Obj("Key", 0f, 2.5f, "Untagged", panel);
            key.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            var moves = new List<MoveObjectControll>();
            for (int i = 1; i <= 3; i++)
            {
                float from = i % 2 == 1 ? -2f : 2f;
                var bar = r.Obj("Bar" + i, from, 2.5f - 0.96f * i, "Player", panel);
                bar.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                moves.Add(Level19.Bar(bar, 0.5f, 1f, from, 0f));
            }
            var button = r.Obj("SafeButton", 0f, -2.5f, "Button", panel).GetComponent<BoxCollider2D>();
            Level19.Safe(r, panel, safe, key.transform, key, Obj("KeyChild", key.transform), button, moves);
            panel.position = new Vector3(0f, 9.25f, 0f);
            r.Countdown(r.windows.gameWindows[0].transform);
        }
    }
}
