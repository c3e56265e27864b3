/*
 * Builds room 2 with drag input. A floor button sits on a stand, with a trigger HighZone straight
 * above it. Three balls lie on the floor: the cannonball, a plain ball and a glass ball, each with
 * its own collider script tied to the controller. A tutorial shows the hand from the cannonball to
 * an end point and is handed to the controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 2: drop the heavy cannonball onto the floor button from high enough (through the zone above it).</summary>
    public static class Level2
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController2>(2);
            r.touch.moveObj = true;
            r.Obj("Floor", 0f, -3.5f, "Floor").transform.localScale = new Vector3(6f, 0.4f, 1f);
            var stand = Obj("ButtonStand", null, 1.5f, -3.8f);
            var button = r.Obj("FloorButton", 0f, 0f, "ButtonCollder", stand.transform);
            // Set in local space, 0.7 above the stand.
            button.transform.localPosition = new Vector3(0f, 0.7f, 0f);
            button.transform.localScale = new Vector3(1f, 0.4f, 1f);
            r.level.button = button.transform;
            // Same x as the stand (1.5), so a ball dropped onto the button passes through this
            // zone.
            r.Obj("HighZone", 1.5f, -0.5f, "CanOpenDoor").GetComponent<BoxCollider2D>().isTrigger = true;

            // Sizes 0.6, 0.5 and 0.5 become each ball's scale, and Body uses them to set the
            // resting height.
            r.level.cannonCollider = Body(r, "Cannon", -2f, 0.6f).AddComponent<CannonCollider>();
            r.level.cannonCollider.levelController = r.level;
            r.level.ballcollider = Body(r, "Ball", -1.2f, 0.5f).AddComponent<BallCollider>();
            r.level.ballcollider.levelController = r.level;
            var glass = Body(r, "GlassBall", 2.4f, 0.5f);
            r.level.glassBallCollider = glass.AddComponent<GlassBallCollider>();
            r.level.glassBallCollider.spriteRenderer = glass.GetComponent<SpriteRenderer>();
            r.level.glassBallCollider.colliderBall = glass.GetComponent<Collider2D>();
            r.level.glassBallCollider.rb = glass.GetComponent<Rigidbody2D>();
            // The glass ball keeps a second sprite for its broken state.
            r.level.glassBallCollider.brokeSprite = Blank("GlassBroken");

            var tutorial = Tutorial.Build<TutorialLevel2>();
            Set(tutorial, "m_questShowObject", r.level.cannonCollider.transform);
            Set(tutorial, "m_endHandPos", Obj("TutorialEnd", null, 1.5f, 1f).transform);
            Set(r.level, "m_tutorial", tutorial);
        }

        /// <summary>A ball lying on the floor: a dynamic body the finger can lift.</summary>
        static GameObject Body(Room<LevelController2> r, string name, float x, float size)
        {
            // Centre at -3.3 + size/2 + 0.01; for the cannonball that is -3.3 + 0.3 + 0.01 =
            // -2.99. The ball's bottom stays just above -3.3, the top of the 0.4-high floor at
            // -3.5 for a one-unit sprite.
            var g = r.Obj(name, x, -3.3f + size / 2f + 0.01f);
            g.transform.localScale = new Vector3(size, size, 1f);
            // Dynamic by default, so gravity pulls the ball down once it is let go.
            g.AddComponent<Rigidbody2D>();
            return g;
        }
    }
}
