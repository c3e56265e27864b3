using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 98: while the slider is held, the blade turns round its pivot (0, -1.5) and the green light is on; held
    /// 10 s without the blade touching it, it opens the door. Hit, it stops with the red light on until let go.
    /// </summary>
    public static class Level98
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController98>(98);
            r.touch.moveSwipeObjBool = true;
            r.touch.moveLeftRightSwipe = true;
            var slider = r.Obj("Slider", 1.5f, -1.5f, "MoveSwipedObject");
            slider.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            var blade = r.Obj("Blade", 0f, -1.5f, "Untagged");
            blade.transform.rotation = Quaternion.Euler(0f, 0f, 90f);
            var edge = blade.GetComponent<BoxCollider2D>();
            edge.size = new Vector2(0.4f, 0.4f);
            edge.offset = new Vector2(1.5f, 0f);
            edge.isTrigger = true;
            blade.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            var turn = blade.AddComponent<Level98RotateInfo>();
            Set(turn, "m_levelController", r.level);
            Set(r.level, "l_level98RotateInfo", new List<Level98RotateInfo> { turn });
            foreach (string light in new[] { "Green", "Red" })
            {
                var lamp = Add<SpriteRenderer>(light + "Light");
                lamp.enabled = false;
                Set(r.level, "m_" + light.ToLower() + "Light", lamp);
            }
            Set(r.level, "l_collidersOff", new List<Collider2D> { slider.GetComponent<Collider2D>(), edge });
            Set(r.level, "l_spritesOff", new List<SpriteRenderer> { blade.GetComponent<SpriteRenderer>() });
        }
    }
}
