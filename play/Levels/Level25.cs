using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 25: three balls run to and fro across their centre marks; press the Button while all three are on their
    /// marks, three presses in a row (a lamp lights for each), and the door opens. A press off the marks puts the lamps out.
    /// </summary>
    public static class Level25
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController25>(25);
            r.level.button = r.Obj("Button", 0f, -2.05f).transform;
            var lamps = new List<SpriteRenderer>();
            Set(r.level, "l_lampsSprites", lamps);
            for (int i = 0; i < 3; i++)
            {
                float y = -0.6f * i, side = i == 1 ? 1f : -1f;
                var center = Obj("Center" + (i + 1), null, 0f, y);
                center.transform.localScale = new Vector3(1f, 0.5f, 1f);
                center.AddComponent<BoxCollider2D>().isTrigger = true;
                r.level.checkCenterList.Add(center.AddComponent<Level25CheckCenter>());

                var ball = Obj("Ball" + (i + 1), null, 2f * side, y, "Player");
                ball.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                ball.AddComponent<SpriteRenderer>().sprite = Blank("ball");
                ball.AddComponent<CircleCollider2D>();
                var body = ball.AddComponent<Rigidbody2D>();
                body.bodyType = RigidbodyType2D.Kinematic;
                var move = ball.AddComponent<Level25MoveBall>();
                Set(move, "ball", ball.transform);
                Set(move, "balllRb", body);
                Set(move, "startPos", Obj("Start" + (i + 1), null, 2f * side, y).transform);
                Set(move, "endPos", Obj("End" + (i + 1), null, -2f * side, y).transform);
                Set(move, "centerPos", center.transform);
                Set(move, "moveSpeed", 2f);

                var lamp = Add<SpriteRenderer>("Lamp" + (i + 1));
                lamp.transform.position = new Vector3(-1f + i, 4f, 0f);
                lamp.enabled = false;
                lamps.Add(lamp);
            }
        }
    }
}
