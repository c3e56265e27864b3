using System.Collections.Generic;
using System.Linq;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 19, the safe cracker (30 s): after the count, each tap on the safe drops the pin one row; a row's bar
    /// must be away from the pin when it drops, or the room starts again.
    /// </summary>
    public static class Level19
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController19>(19, true, 30f);
            var panel = Obj("QuestSafeCracker", null, 0f, 9.25f).transform;
            var safe = panel.gameObject.AddComponent<SafeCrackerController>();
            r.Countdown(r.windows.gameWindows[0].transform, "CountBeforeGame");

            var pin = Obj("QuestMoveObjectParent", panel, 0f, 11.45f);
            var child = r.Obj("QuestMoveObjectChild", 0f, 11.45f, "Untagged", pin.transform);
            child.transform.localScale = new Vector3(0.5f, 0.5f, 1f);

            float[] speeds = { 1f, 0.8f, 1.2f, 0.9f };
            var moves = new List<MoveObjectControll>();
            for (int i = 0; i < speeds.Length; i++)
            {
                var bar = r.Obj("Bar" + (i + 1), 0f, 11.45f - 0.96f * (i + 1), "Player", panel);
                bar.transform.localScale = new Vector3(0.8f, 0.4f, 1f);
                bar.GetComponent<BoxCollider2D>().isTrigger = true;
                float to = i % 2 == 0 ? 1.6f : -1.6f;
                moves.Add(Bar(bar, speeds[i], speeds[i] + 0.5f, -to, to));
            }
            var click = r.Obj("ClickCollider", 0f, 6.25f, "Button", panel);
            click.transform.localScale = new Vector3(2.5f, 1f, 1f);
            Safe(r, panel, safe, pin.transform, child, child, click.GetComponent<BoxCollider2D>(), moves);
        }

        /// <summary>A bar of the safe: its mover swings it from one side to the other and waits that long before it swings back.</summary>
        internal static MoveObjectControll Bar(GameObject bar, float speed, float wait, float from, float to)
        {
            var move = bar.AddComponent<MoveObjectControll>();
            Set(move, "objectToMove", bar.transform);
            Set(move, "speedMove", speed);
            move.timeBeforeRestart = wait;
            move.moveTo = to;
            move.moveFrom = from;
            return move;
        }

        /// <summary>
        /// Puts a safe cracker together (rooms 19, 34, 49, 64): the controller on the room's controller and the touch, the room's quest
        /// panel and its hidden masks, the pin that drops (<paramref name="pin"/> moves, <paramref name="body"/> is the trigger that loses
        /// on a bar, <paramref name="animated"/> gets its animator), the bars (hidden until the start) and the button whose taps drop the pin.
        /// </summary>
        internal static void Safe<T>(Room<T> r, Transform panel, SafeCrackerController safe, Transform pin, GameObject body, GameObject animated,
            Collider2D button, List<MoveObjectControll> bars) where T : ILevelController
        {
            Set(r.level, "questPanel", panel);
            Set(r.level, "safeCrackerController", safe);
            r.touch.safeCrackerGame = true;
            r.touch.safeCrackerController = safe;
            foreach (string side in new[] { "left", "right" })
            {
                var mask = Add<SpriteRenderer>(side + "Mask", panel);
                mask.enabled = false;
                Set(r.level, side + "SpriteMask", mask);
            }
            body.GetComponent<BoxCollider2D>().isTrigger = true;
            body.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var hit = body.AddComponent<MoveObjectCollide>();
            hit.safeCrackerController = safe;
            Set(hit, "c_gameController", r.game);
            Set(safe, "obj", pin);
            Set(safe, "objAnimator", animated.AddComponent<Animator>());
            foreach (var bar in bars) bar.gameObject.SetActive(false);
            Set(safe, "movingObjectsList", bars.Select(b => b.transform).ToList());
            Set(safe, "moveObjectContollList", bars);
            Set(safe, "countOfMovingObjects", bars.Count);
            Set(safe, "levelController", r.level);
            Set(safe, "colliderOff", button);
        }
    }
}
