/*
 * Builds room 18 with drag input: a floor, and for each of two sides a trigger hole holding a
 * trigger Place, plus a box on the other side with a dynamic body and a trigger Check child whose
 * finish watcher knows the box and the controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 18: lift each box and let it drop into a hole on the shelf; both boxes in, the door opens.</summary>
    public static class Level18
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController18>(18);
            r.touch.moveObj = true;
            r.Obj("Floor", 0f, -3.5f, "Untagged").transform.localScale = new Vector3(6f, 0.4f, 1f);
            for (int i = 1; i <= 2; i++)
            {
                // Each box starts across from its own hole: box 1 at x 1.6, hole 1 at -1.6.
                float x = i == 1 ? -1.6f : 1.6f;
                var hole = r.Obj("Hole" + i, x, -0.5f, "Button");
                hole.GetComponent<BoxCollider2D>().isTrigger = true;
                Obj("Place" + i, hole.transform, x, -0.5f, "Finish").AddComponent<BoxCollider2D>().isTrigger = true;

                var box = r.Obj("Box" + i, -x, -2.85f);
                box.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var item = box.AddComponent<Level18ObjectCollide>();
                item.rb = box.AddComponent<Rigidbody2D>();
                // Frozen rotation keeps the falling box upright.
                item.rb.constraints = RigidbodyConstraints2D.FreezeRotation;
                // As a child of the box, Check moves along with it.
                var check = Obj("Check" + i, box.transform, -x, -2.85f);
                check.AddComponent<BoxCollider2D>().isTrigger = true;
                var finish = check.AddComponent<Level18FinishCheckCollide>();
                finish.objCollide = item;
                finish.lvlController = r.level;
                // The list gets the boxes in order 1, 2.
                r.level.objCheckList.Add(item);
            }
        }
    }
}
