/*
 * Builds room 15 with rotation input on: a grate listed in the controller's setOffObjects, and two
 * rows, each with a button on the left and a plank on the right whose collision watcher knows the
 * touch and the controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 15: two planks, each turned about its end until it presses its button; both pressed open the door.</summary>
    public static class Level15
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController15>(15);
            r.touch.rotateObj = true;
            var grate = Obj("Grate", null, 0f, 1.8f);
            grate.AddComponent<SpriteRenderer>();
            r.level.setOffObjects = new[] { grate };
            string[] names = { "Doska1", "Doska3" };
            for (int i = 0; i < 2; i++)
            {
                // Rows are 2 apart, at y -0.5 and -2.5, so each plank lines up with its button.
                float y = -0.5f - 2f * i;
                r.Obj("Button" + (i + 1), -1.25f, y, "Button").transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                var plank = r.Obj(names[i], 1f, y);
                plank.transform.localScale = new Vector3(2.5f, 0.3f, 1f);
                // Shifts the collider by 0.5 in local x, which is 1.25 world units at this 2.5
                // scale.
                plank.GetComponent<BoxCollider2D>().offset = new Vector2(0.5f, 0f);
                // Zero gravity keeps the dynamic plank from falling.
                plank.AddComponent<Rigidbody2D>().gravityScale = 0f;
                var detect = plank.AddComponent<Level15DetectCollision>();
                detect.touchContoller = r.touch;
                detect.levelController = r.level;
            }
        }
    }
}
