/*
 * Builds room 1 on the shared frame: it switches the touch controller to rotating objects, places
 * the wheel and two lamp sprites at one point, and aims a tutorial hand at a marker over the
 * wheel.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 1: turn the wheel past a quarter and hold it until the lamp has flickered.</summary>
    public static class Level1
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController1>(1);
            r.touch.rotateObj = true;
            var wheel = r.Obj("Wheel", 0f, -1.5f);
            r.level.wheelObject = wheel.transform;
            r.level.wheelLeftCollider = wheel.GetComponent<BoxCollider2D>();
            // One wheel object carries both colliders: its box collider serves as the left one and
            // an added circle collider as the right one.
            r.level.wheelRightCollider = wheel.AddComponent<CircleCollider2D>();
            r.level.lightLampochka = r.Obj("LightLamp", 0f, 3.5f, "Untagged").GetComponent<SpriteRenderer>();
            r.level.firstLampochka = r.Obj("Lamp", 0f, 3.5f, "Untagged").GetComponent<SpriteRenderer>();
            var tutorial = Tutorial.Build<TutorialLevel1>();
            Set(tutorial, "m_questShowObject", Obj("TutorialWheel", null, 0f, -1.5f).transform);
            Set(r.level, "m_tutorial", tutorial);
        }
    }
}
