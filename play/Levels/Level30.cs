/*
 * Builds room 30: a swipeable Top panel whose collider goes in colliderOffList, and three lock and
 * key pairs that share a tag. Each lock's box collider starts disabled and is handed to its key,
 * and each key starts inactive in the controller's keys list.
 */
using DraleRa;
using UnityEngine;

namespace Play.Levels
{
    /// <summary>Room 30: swipe the panel left, right, left to find three keys, each for its lock; the last opens the door.</summary>
    public static class Level30
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController30>(30);
            r.touch.swipeObj = true;
            var top = r.Obj("Top", 0f, -1.5f, "SwipeObject");
            top.transform.localScale = new Vector3(2f, 2f, 1f);
            r.level.colliderOffList.Add(top.GetComponent<BoxCollider2D>());
            // locks, tags, x and y are parallel arrays read at the same index; the third lock is
            // DoorLock, tagged KeyDoor.
            string[] locks = { "Lock1", "Lock2", "DoorLock" }, tags = { "Lock1", "Lock2", "KeyDoor" };
            float[] x = { -2f, 2f, 1.3f }, y = { 3.8f, 3.8f, 1.8f };
            for (int i = 0; i < 3; i++)
            {
                var lockObj = r.Obj(locks[i], x[i], y[i], tags[i]);
                lockObj.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                var box = lockObj.GetComponent<BoxCollider2D>();
                box.enabled = false;
                // The first key keeps the plain name ItemToInventory and later ones get the index
                // appended (ItemToInventory1, ItemToInventory2); all three sit at (0, -1.5), where
                // Top is.
                var key = r.Key(i == 0 ? "ItemToInventory" : "ItemToInventory" + i, 0f, -1.5f, tags[i], box);
                key.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                key.gameObject.SetActive(false);
                r.level.keys.Add(key.gameObject);
            }
        }
    }
}
