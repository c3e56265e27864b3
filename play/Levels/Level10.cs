/*
 * Builds room 10 on the shared frame with the generic LevelController. It adds a wide floor, a
 * handle with a hidden HandleOn child, a glass whose hinged bottom holds five quest balls and one
 * breakable glass ball, and a tutorial hand over the handle.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 10 (LevelController): hold the handle until the glass's bottom swings open and its five balls fall out.</summary>
    public static class Level10
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController>(10);
            r.Obj("Floor", 0f, -3.5f, "Floor").transform.localScale = new Vector3(9f, 0.4f, 1f);
            r.level.handleOn = Obj("HandleOn", r.Obj("Handle", -1.8f, 0.5f).transform, false);

            var glass = Obj("Glass", null, -6f, 3f);
            r.level.GlassObj = glass.transform;
            // GlassInside is tagged Floor like the floor, but as a trigger it does not physically
            // block the balls.
            var inside = r.Obj("GlassInside", 0f, 0f, "Floor", glass.transform);
            inside.transform.localPosition = new Vector3(0f, -0.45f, 0f);
            inside.transform.localScale = new Vector3(1.6f, 0.9f, 1f);
            inside.GetComponent<BoxCollider2D>().isTrigger = true;
            // The bottom turns about its hinge at the glass's left side; the plate hangs from it.
            var hinge = Obj("GlassBottom", glass.transform);
            hinge.transform.localPosition = new Vector3(-0.7f, -1f, 0f);
            r.level.GlassBottom = hinge.transform;
            var plate = r.Obj("BottomPlate", 0f, 0f, "Untagged", hinge.transform);
            // The offset is half the plate's 1.4 width, so the plate's left end sits on the hinge
            // and the plate swings about that end.
            plate.transform.localPosition = new Vector3(0.7f, 0f, 0f);
            plate.transform.localScale = new Vector3(1.4f, 0.1f, 1f);

            // Six balls sit in a row 0.2 apart, with x from -0.45 to 0.55. For i = 0..4 they are
            // Ball1 to Ball5 with a QuestItemObj, and i = 5 is GlassBall, the only one that passes
            // the continue and gets the breakable setup.
            for (int i = 0; i < 6; i++)
            {
                var ball = Obj(i < 5 ? "Ball" + (i + 1) : "GlassBall", glass.transform);
                ball.transform.localPosition = new Vector3(-0.45f + 0.2f * i, -0.85f, 0f);
                ball.transform.localScale = new Vector3(0.18f, 0.18f, 1f);
                var sprite = ball.AddComponent<SpriteRenderer>();
                var circle = ball.AddComponent<CircleCollider2D>();
                var body = ball.AddComponent<Rigidbody2D>();
                if (i < 5) { ball.AddComponent<QuestItemObj>().levelController = r.level; continue; }
                var broken = ball.AddComponent<Level10GlassBallCollider>();
                broken.spriteRenderer = sprite;
                broken.colliderBall = circle;
                broken.rb = body;
                broken.brokeSprite = Blank("GlassBallBroken");
                broken.redBackSprite = Add<SpriteRenderer>("RedBack", ball.transform);
                broken.keySprite = Add<SpriteRenderer>("KeyInside", ball.transform);
                // The key it holds starts as a separate, inactive object outside the glass.
                broken.keyObj = Obj("Key", null, false);
            }

            var tutorial = Tutorial.Build<TutorialLevel1>();
            // The hand is moved to the handle, the same point as the marker.
            tutorial.transform.position = new Vector3(-1.8f, 0.5f, 0f);
            Set(tutorial, "m_questShowObject", Obj("TutorialHandle", null, -1.8f, 0.5f).transform);
            Set(r.level, "m_tutorial", tutorial);
        }
    }
}
