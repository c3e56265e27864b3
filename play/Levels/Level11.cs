/*
 * Builds room 11 through the shared room frame. Swipe input is turned on, and three kinematic
 * pictures are laid out whose colliders go to the controller as l_collidersOff. A key and a door
 * lock sit at the same spots as the first and third pictures, with both colliders switched off at
 * the start.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 11: swipe the pictures off the wall; the first hides the key, the third the door's lock.</summary>
    public static class Level11
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController11>(11);
            r.touch.swipeObj = true;
            r.Obj("Floor", 0f, -3.2f, "Floor").transform.localScale = new Vector3(6f, 0.6f, 1f);
            var pictures = new List<Collider2D>();
            // Each row is an x,y pair; rows 0 and 2 equal the key and lock positions below, which
            // puts those two under Picture1 and Picture3.
            float[,] at = { { -1.8f, 3.2f }, { 1.8f, 3.2f }, { 1.8f, 0.3f } };
            for (int i = 0; i < 3; i++)
            {
                var picture = r.Obj("Picture" + (i + 1), at[i, 0], at[i, 1], "SwipeObject");
                // Kinematic bodies ignore gravity, so the pictures hang on the wall until moved.
                picture.AddComponent<Rigidbody2D>().isKinematic = true;
                picture.AddComponent<Level11PictureCollide>();
                pictures.Add(picture.GetComponent<Collider2D>());
            }
            Set(r.level, "l_collidersOff", pictures);

            var key = r.Key("Key", -1.8f, 3.2f, "KeyDoor", null);
            key.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            r.level.keyCollider = key.GetComponent<Collider2D>();
            // Starts disabled, so the key cannot be hit at first.
            r.level.keyCollider.enabled = false;
            var doorLock = r.Obj("DoorLock", 1.8f, 0.3f, "KeyDoor");
            doorLock.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            Set(r.level, "m_lockCollider", doorLock.GetComponent<Collider2D>());
            doorLock.GetComponent<Collider2D>().enabled = false;
        }
    }
}
