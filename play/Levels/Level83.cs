using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 83: a ball that tilting the phone rolls about; "Button" opens the code panel, whose code ("21") opens the door.</summary>
    public static class Level83
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController83>(83);
            Level43.Keypad(r);
            var ball = Obj("Ball", null, -1.8f, 3.5f);
            ball.AddComponent<SpriteRenderer>().sprite = Blank("Ball");
            var body = ball.AddComponent<Rigidbody2D>();
            body.gravityScale = 0f;
            Set(r.level, "m_flyObject", body);
        }
    }
}
