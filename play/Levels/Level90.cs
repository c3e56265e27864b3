/*
 * Builds room 90 and wires its objects to LevelController90: a hammer key that is hidden and can't
 * be tapped at first, a door whose image loader gets three door images read from disk, three
 * bricks, and a wall that is the hammer's target. Every collider made here starts disabled. The
 * controller gets handles and lists (m_hammerInventory, m_doorCollider, l_collidersOnWhenUseHammer
 * and others) through which it can turn them on later.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Assets._Scripts.All;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 90: the phone turned face down drops the hammer; the hammer on the wall in front of the door bares three bricks,
    /// each broken by two taps; then five taps break the boarded door (its image changes at the 2nd, 3rd and 4th). Each blow shakes the camera.
    /// </summary>
    public static class Level90
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController90>(90);
            Set(r.level, "m_cameraShaker", Camera.main.gameObject.AddComponent<CameraShaker>());
            Set(r.level, "m_hammerUp", Add<SpriteRenderer>("HammerUp"));
            var hammer = r.Key("Hammer", 1.8f, -2f, "QuestObject", null);
            // The hammer exists from the start, but with both its sprite and collider off it can't
            // be seen or picked up until the controller enables them through m_hammerDown and
            // m_hammerInventory.
            hammer.GetComponent<SpriteRenderer>().enabled = false;
            hammer.GetComponent<BoxCollider2D>().enabled = false;
            hammer.objSendTake = hammer.objSend = r.level.gameObject;
            hammer.methodNameTake = "f_PickUpHammer";
            hammer.methodName = "f_HammerUse";
            Set(r.level, "m_hammerDown", hammer.GetComponent<SpriteRenderer>());
            Set(r.level, "m_hammerInventory", hammer.GetComponent<BoxCollider2D>());

            var door = r.Obj("BrokenDoor", 0f, 1.8f);
            door.transform.localScale = new Vector3(1.5f, 2.5f, 1f);
            var doorCollider = door.GetComponent<BoxCollider2D>();
            doorCollider.enabled = false;
            var doorInfo = door.AddComponent<Level90DoorInfo>();
            Set(doorInfo, "m_door", door.GetComponent<SpriteRenderer>());
            Set(doorInfo, "m_doorImageLoader", door.AddComponent<ImageLoader>());
            Set(doorInfo, "m_levelController", r.level);
            Set(doorInfo, "m_countBeforeFourthChange", 5);
            var images = new List<TextAsset>();
            // Reads Door1.bytes to Door3.bytes under the application's base directory;
            // ReadAllBytes throws if a file is absent, so Build stops there.
            for (int i = 1; i <= 3; i++)
                images.Add(new TextAsset { name = "Door" + i, bytes = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "Assets/Scripts/All/Levels/Level_90/Doors/Door" + i + ".bytes")) });
            Set(doorInfo, "l_doorTextAssets", images);
            Set(r.level, "m_doorCollider", doorCollider);
            Set(r.level, "l_colliderOff", new List<Collider2D> { doorCollider });
            Set(r.level, "l_spritesOff", new List<SpriteRenderer> { door.GetComponent<SpriteRenderer>() });

            var bricks = new List<Level90BrickInfo>();
            var brickColliders = new List<Collider2D>();
            for (int i = 0; i < 3; i++)
            {
                // The bricks zigzag: i = 0, 1 and 2 give (-1, 0.5), (0, 2.5) and (1, 0.5).
                var g = r.Obj("Brick" + (i + 1), i - 1f, 0.5f + (i % 2) * 2f);
                var brick = g.AddComponent<Level90BrickInfo>();
                Set(brick, "m_countToDestroy", 2);
                Set(brick, "m_ownSprite", g.GetComponent<SpriteRenderer>());
                Set(brick, "m_ownCollider", g.GetComponent<BoxCollider2D>());
                brickColliders.Add(g.GetComponent<BoxCollider2D>());
                // Turns off the collider just added, so no brick takes a tap until the controller
                // enables the l_collidersOnWhenUseHammer list.
                brickColliders[i].enabled = false;
                bricks.Add(brick);
            }
            Set(r.level, "l_level90BrickInfo", bricks);
            Set(r.level, "l_collidersOnWhenUseHammer", brickColliders);

            var wall = r.Obj("Wall", 0f, 1.5f);
            wall.transform.localScale = new Vector3(3f, 3f, 1f);
            var wallCollider = wall.GetComponent<BoxCollider2D>();
            wallCollider.enabled = false;
            // The disabled wall collider is the hammer's target, and the wall's sprite, not a
            // Brick's, is what m_brick1 receives.
            hammer.questObjectCollider = wallCollider;
            Set(r.level, "m_brick1", wall.GetComponent<SpriteRenderer>());
        }
    }
}
