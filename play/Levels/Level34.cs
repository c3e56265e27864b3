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
            r.level.questPanel = panel;
            Set(r.level, "leftSpriteMask", Mask("LeftMask", panel));
            Set(r.level, "rightSpriteMask", Mask("RightMask", panel));
            Level29.CountBeforeGame(r.level, r.game);

            var safe = Add<SafeCrackerController>("SafeCracker");
            r.level.safeCrackerController = safe;
            r.touch.safeCrackerGame = true;
            r.touch.safeCrackerController = safe;
            var pin = Obj("Pin", panel, 0f, 3f);
            var body = r.Obj("PinBody", 0f, 3f, "Untagged", pin.transform);
            body.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            body.GetComponent<BoxCollider2D>().isTrigger = true;
            body.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var collide = body.AddComponent<MoveObjectCollide>();
            collide.safeCrackerController = safe;
            Set(collide, "c_gameController", r.game);
            var rows = new List<Transform>();
            var movers = new List<MoveObjectControll>();
            for (int i = 1; i <= 3; i++)
            {
                var row = Obj("Row" + i, panel, -2f, 3f - 0.96f * i);
                var bar = r.Obj("Bar" + i, -2f, 3f - 0.96f * i, "Player", row.transform);
                bar.transform.localScale = new Vector3(1.2f, 0.5f, 1f);
                var mover = row.AddComponent<MoveObjectControll>();
                Set(mover, "objectToMove", row.transform);
                Set(mover, "speedMove", 1f);
                mover.timeBeforeRestart = 2f;
                mover.moveTo = 2f;
                mover.moveFrom = -2f;
                row.SetActive(false);
                rows.Add(row.transform);
                movers.Add(mover);
            }
            var click = r.Obj("ClickCollider", 0f, -2.2f, "Button", panel);
            click.transform.localScale = new Vector3(5f, 3f, 1f);
            Set(safe, "countOfMovingObjects", 3);
            Set(safe, "movingObjectsList", rows);
            Set(safe, "moveObjectContollList", movers);
            Set(safe, "obj", pin.transform);
            Set(safe, "objAnimator", body.AddComponent<Animator>());
            Set(safe, "levelController", r.level);
            Set(safe, "colliderOff", click.GetComponent<BoxCollider2D>());
            panel.position = new Vector3(0f, 9.25f, 0f);
        }

        static SpriteRenderer Mask(string name, Transform panel)
        {
            var mask = Add<SpriteRenderer>(Obj(name, panel));
            mask.enabled = false;
            return mask;
        }
    }
}
