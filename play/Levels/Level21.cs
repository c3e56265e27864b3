using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 21: tilt the phone to roll the ball up against the button; the button lifts and the door opens.</summary>
    public static class Level21
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController21>(21);
            var button = r.Obj("Button", 2f, 4.3f, "Button");
            button.transform.localScale = new Vector3(0.8f, 0.4f, 1f);
            r.level.buttonTransform = button.transform;
            var ball = Obj("Ball", null, 2f, -2.5f);
            ball.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            ball.AddComponent<SpriteRenderer>().sprite = Blank("Ball");
            ball.AddComponent<CircleCollider2D>();
            r.level.ballRigidbody = ball.AddComponent<Rigidbody2D>();
            r.level.ballRigidbody.gravityScale = 0f;
            ball.AddComponent<Level21BallCollide>().levelController = r.level;
        }
    }
}
