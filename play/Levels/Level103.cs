using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;
using Kind = DraleRa.Level103ObjectInfo.ObjectType;

namespace Play.Levels
{
    /// <summary>
    /// Room 103: boxes (Box(Clone)) drop onto a belt every 2 seconds and ride it to the Finish on the right. The boxes that reach
    /// it must come as a triangle, a rectangle and a circle, in that order (the drawing on the wall); a box of another shape
    /// must be broken before (one tap, two for the odd shapes), else the belt empties and starts again.
    /// </summary>
    public static class Level103
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController103>(103);
            var belt = Obj("Belt").transform;
            var floor = r.Obj("Floor", 0f, -1f, "Floor", belt);
            floor.transform.localScale = new Vector3(6f, 0.4f, 1f);
            floor.GetComponent<Collider2D>().isTrigger = true;
            r.Obj("Finish", 2.7f, -0.4f, "Finish", belt).GetComponent<Collider2D>().isTrigger = true;

            var box = r.Obj("Box", 0f, 0f, "QuestObject", Obj("Prefabs", null, false).transform);
            box.transform.localScale = Vector3.one * 0.8f;
            box.AddComponent<BoxCollider2D>().isTrigger = true;
            var info = box.AddComponent<Level103ObjectInfo>();
            Set(info, "m_ownSprRend", box.GetComponent<SpriteRenderer>());
            Set(info, "m_ownRigidBody", box.AddComponent<Rigidbody2D>());
            Set(info, "m_drawSprite", Add<SpriteRenderer>("Drawing", box.transform));
            var parts = new List<Rigidbody2D>();
            foreach (string part in new[] { "LeftHalf", "RightHalf" })
            {
                var body = Add<Rigidbody2D>(part, box.transform);
                body.simulated = false;
                body.bodyType = RigidbodyType2D.Kinematic;
                parts.Add(body);
            }
            Set(info, "l_partsOfBoxRB", parts);
            var kinds = new List<Level103ObjectInfo.ObjectInfo>();
            for (int i = 0; i < 9; i++)
                kinds.Add(new Level103ObjectInfo.ObjectInfo
                {
                    m_objType = i < 3 ? (Kind)i : Kind.Other, tapCountToDestroy = i < 3 ? 1 : 2, m_sprite = Blank("Shape" + i)
                });
            Set(info, "l_objectInfo", kinds);

            Set(r.level, "l_winObjectTypes", new List<Kind> { Kind.Triangle, Kind.Rectangle, Kind.Circle });
            Set(r.level, "m_spawnedObject", box);
            Set(r.level, "m_spawnPoint", Obj("SpawnPoint", belt, -2.4f, 1.5f).transform);
            Set(r.level, "m_parentForSpawnedObject", belt);
        }
    }
}
