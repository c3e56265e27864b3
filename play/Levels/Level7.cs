/*
 * Builds room 7's chain of props: a closet with a narrow grip collider, then a little door and a
 * key parented to the closet. It adds a door lock and a crowbar, and links each prop to the
 * collider of the next step.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 7: pull the closet in from the right, pry its little door with the crowbar, swipe the door up,
    /// take the key behind it and use it on the door's lock.
    /// </summary>
    public static class Level7
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController7>(7);
            r.touch.swipeObj = true;
            var closet = Obj("Closet", null, 0f, 0f, "SwipeObject");
            closet.AddComponent<SpriteRenderer>().sprite = Blank("Closet");
            var grip = closet.AddComponent<BoxCollider2D>();
            // The grip is a strip 0.4 wide and 3 tall, offset 0.8 left of the closet's centre, so
            // only that edge of the closet takes a touch.
            grip.size = new Vector2(0.4f, 3f);
            grip.offset = new Vector2(-0.8f, 0f);
            r.level.closetObj = closet;

            var littleDoor = r.Obj("LittleDoor", 0f, 0f, "SwipeObject", closet.transform);
            littleDoor.transform.localPosition = new Vector3(-0.5f, 0.4f, 0f);
            littleDoor.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            r.level.closetLeftDoorTr = littleDoor.transform;
            var key = r.Obj("Key", 0f, 0f, "ObjToInventory", closet.transform);
            // Key and little door share local position (-0.5, 0.4) inside the closet, so the key
            // sits where the door is and moves with the closet.
            key.transform.localPosition = new Vector3(-0.5f, 0.4f, 0f);
            key.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            r.level.keyLeftCollider = key.GetComponent<Collider2D>();
            // The key's collider starts disabled, as does the lock's below, so neither can be
            // tapped until something enables it.
            r.level.keyLeftCollider.enabled = false;

            var doorLock = r.Obj("DoorLock", 0.9f, 1.5f, "KeyDoor");
            doorLock.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            doorLock.GetComponent<Collider2D>().enabled = false;
            // The key is tied to the lock twice: by the tag KeyDoor and by the lock's collider.
            var keyUse = key.AddComponent<InventoryKeyCollide>();
            keyUse.itemWillCollideWith = "KeyDoor";
            keyUse.questObjectCollider = doorLock.GetComponent<Collider2D>();

            // The crowbar targets the little door's collider and keeps its own collider on, since
            // isNeedToOffCollider is false. It also stores r.game's object and the method name
            // OpenLittleDoor.
            var crowbar = r.Key("Crowbar", -1.8f, -2.5f, "SwipeObject", littleDoor.GetComponent<Collider2D>());
            crowbar.isNeedToOffCollider = false;
            crowbar.objSend = r.game.gameObject;
            crowbar.methodName = "OpenLittleDoor";
        }
    }
}
