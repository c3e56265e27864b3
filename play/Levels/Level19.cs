using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using UnityEngine.UI;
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
            var panel = Obj("QuestSafeCracker", null, 0f, 9.25f);
            r.level.questPanel = panel.transform;
            var safe = panel.AddComponent<SafeCrackerController>();
            r.level.safeCrackerController = safe;
            r.touch.safeCrackerGame = true;
            r.touch.safeCrackerController = safe;
            foreach (string side in new[] { "left", "right" })
            {
                var mask = Obj(side + "Mask", panel.transform).AddComponent<SpriteRenderer>();
                mask.enabled = false;
                Set(r.level, side + "SpriteMask", mask);
            }
            var count = Obj("CountBeforeGame", r.windows.gameWindows[0].transform, false);
            Set(r.level, "countPanelUI", count);
            var text = new GameObject("CountText", typeof(RectTransform)).AddComponent<Text>();
            text.transform.SetParent(count.transform, false);
            Set(r.level, "countTextUI", text);

            var pin = Obj("QuestMoveObjectParent", panel.transform, 0f, 11.45f);
            var child = r.Obj("QuestMoveObjectChild", 0f, 11.45f, "Untagged", pin.transform);
            child.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            child.GetComponent<BoxCollider2D>().isTrigger = true;
            child.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var hit = child.AddComponent<MoveObjectCollide>();
            hit.safeCrackerController = safe;
            Set(hit, "c_gameController", r.game);
            Set(safe, "obj", pin.transform);
            Set(safe, "objAnimator", child.AddComponent<Animator>());

            float[] speeds = { 1f, 0.8f, 1.2f, 0.9f };
            var bars = new List<Transform>();
            var moves = new List<MoveObjectControll>();
            for (int i = 0; i < speeds.Length; i++)
            {
                var bar = r.Obj("Bar" + (i + 1), 0f, 11.45f - 0.96f * (i + 1), "Player", panel.transform);
                bar.transform.localScale = new Vector3(0.8f, 0.4f, 1f);
                bar.GetComponent<BoxCollider2D>().isTrigger = true;
                var move = bar.AddComponent<MoveObjectControll>();
                Set(move, "objectToMove", bar.transform);
                Set(move, "speedMove", speeds[i]);
                move.moveTo = i % 2 == 0 ? 1.6f : -1.6f;
                move.moveFrom = -move.moveTo;
                move.timeBeforeRestart = speeds[i] + 0.5f;
                bar.SetActive(false);
                bars.Add(bar.transform);
                moves.Add(move);
            }
            Set(safe, "movingObjectsList", bars);
            Set(safe, "moveObjectContollList", moves);
            Set(safe, "countOfMovingObjects", speeds.Length);
            Set(safe, "levelController", r.level);
            var click = r.Obj("ClickCollider", 0f, 6.25f, "Button", panel.transform);
            click.transform.localScale = new Vector3(2.5f, 1f, 1f);
            Set(safe, "colliderOff", click.GetComponent<BoxCollider2D>());
        }
    }
}
