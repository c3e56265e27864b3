using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 87: a rope runs over a wheel. Pulling the rope's end ("RopePull") up and down drags the rope and turns the wheel;
    /// held still with a second finger while the rope is pulled for three seconds or so, the wheel tears the rope and the door opens.
    /// </summary>
    public static class Level87
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController87>(87);
            var touch = Add<Level87TouchContrller>("Level87TouchController");
            touch.levelController = r.level;
            touch.moveSwipeObjBool = true;
            touch.moveUpDownSwipe = true;

            // The middle part lies across the wheel wherever the rope moves, the outer ones never reach it (so the wheel's one flag holds).
            var rope = Obj("BigRope", null, 0f, -1f).transform;
            var parts = new List<Rigidbody2D>();
            for (int i = 0; i < 3; i++)
            {
                var part = r.Obj("RopePart" + (i + 1), 1.4f * (i - 1), -1f, "Player", rope);
                part.transform.localScale = new Vector3(1f, 0.2f, 1f);
                parts.Add(part.AddComponent<Rigidbody2D>());
                parts[i].bodyType = RigidbodyType2D.Kinematic;
            }
            Set(r.level, "m_ropeBig", rope);
            Set(r.level, "l_partsOfBigRope", parts);
            Set(r.level, "m_leftBigRopePos", new Vector3(-0.3f, -1f, 0f));
            Set(r.level, "m_rightBigRopePos", new Vector3(0.3f, -1f, 0f));

            var wheel = r.Obj("Wheel", 0f, -0.6f, "MoveSwipedObject");
            var wheelCollider = wheel.GetComponent<BoxCollider2D>();
            wheelCollider.isTrigger = true;
            Set(wheel.AddComponent<Level87WheelCollider>(), "m_levelController", r.level);
            Set(r.level, "m_wheelCollider", wheelCollider);
            var pull = r.Obj("RopePull", 2f, -2.5f, "MoveSwipedObject", rope);
            pull.AddComponent<Level87RopePull>();
            Set(r.level, "l_collidersOff", new List<Collider2D> { wheelCollider, pull.GetComponent<BoxCollider2D>() });

            Set(r.level, "m_partOfRopeFade", Add<SpriteRenderer>("RopeEnd"));
            var torn = Add<SpriteRenderer>("TornRope");
            torn.color = new Color(1f, 1f, 1f, 0f);
            Set(r.level, "l_tornRopes", new List<SpriteRenderer> { torn });
        }
    }
}
