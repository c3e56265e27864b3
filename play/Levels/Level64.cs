using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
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
            r.level.questPanel = panel;
            var safe = Add<SafeCrackerController>("SafeCrackerController", panel);
            r.level.safeCrackerController = safe;
            r.touch.safeCrackerGame = true;
            r.touch.safeCrackerController = safe;
            foreach (string side in new[] { "left", "right" })
            {
                var mask = Add<SpriteRenderer>(side + "Mask", panel);
                mask.enabled = false;
                Set(r.level, side + "SpriteMask", mask);
            }
            var count = Obj("CountBeforeGame", r.windows.gameWindows[0].transform, false);
            Set(r.level, "countPanelUI", count);
            var text = new GameObject("CountText", typeof(RectTransform));
            text.transform.SetParent(count.transform, false);
            Set(r.level, "countTextUI", text.AddComponent<Text>());

            var pin = r.Obj("Pin", 0f, 0f, "Untagged", panel);
            pin.transform.localPosition = new Vector3(0f, 2.4f, 0f);
            pin.transform.localScale = new Vector3(0.3f, 0.3f, 1f);
            pin.GetComponent<BoxCollider2D>().isTrigger = true;
            pin.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var hit = pin.AddComponent<MoveObjectCollide>();
            hit.safeCrackerController = safe;
            Set(hit, "c_gameController", r.game);
            Set(safe, "obj", pin.transform);
            Set(safe, "objAnimator", Add<Animator>("PinSprite", pin.transform));

            var bars = new List<Transform>();
            var moves = new List<MoveObjectControll>();
            for (int i = 0; i < 4; i++)
            {
                var bar = r.Obj("Bar" + (i + 1), 0f, 0f, "Player", panel);
                bar.transform.localPosition = new Vector3(i % 2 == 0 ? 0f : 2f, 2.4f - 0.96f * (i + 1), 0f);
                bar.transform.localScale = new Vector3(0.8f, 0.4f, 1f);
                var move = bar.AddComponent<MoveObjectControll>();
                Set(move, "objectToMove", bar.transform);
                Set(move, "speedMove", 0.3f);
                move.timeBeforeRestart = 0.9f;
                move.moveTo = i % 2 == 0 ? 2f : 0f;
                move.moveFrom = 2f - move.moveTo;
                bar.SetActive(false);
                bars.Add(bar.transform);
                moves.Add(move);
            }
            Set(safe, "movingObjectsList", bars);
            Set(safe, "moveObjectContollList", moves);
            Set(safe, "countOfMovingObjects", bars.Count);
            Set(safe, "levelController", r.level);
            var button = r.Obj("SafeButton", 0f, 0f, "Button", panel);
            button.transform.localPosition = new Vector3(0f, -3f, 0f);
            button.transform.localScale = new Vector3(2.5f, 1f, 1f);
            Set(safe, "colliderOff", button.GetComponent<Collider2D>());
        }
    }
}
