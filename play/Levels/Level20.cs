/*
 * Builds room 20: a floor, a lock collider that starts disabled, and four things in a line at y
 * 3.8. Each thing gets a kinematic body in the controller's objRB list and a Level20CollideObj.
 * The key item is built apart from the others, with tag ObjToInventory, a key sprite, a disabled
 * polygon collider and an InventoryKeyCollide aimed at KeyDoor and the lock.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 20: each shake drops the next thing off the shelf; the third is the key for the lock under the door.</summary>
    public static class Level20
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController20>(20);
            r.Obj("Floor", 0f, -3.2f, "Floor").transform.localScale = new Vector3(6f, 0.4f, 1f);
            var lockCollider = r.Obj("Lock", 0f, -0.3f, "KeyDoor").GetComponent<BoxCollider2D>();
            lockCollider.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            // The lock cannot be hit until its collider is enabled.
            lockCollider.enabled = false;
            string[] names = { "Vase", "Book", "ItemToInventory", "Clock" };
            float[] xs = { -2.2f, -1.4f, 2.2f, 1.4f };
            // Loop order is objRB order, so the key item is at index 2.
            for (int i = 0; i < names.Length; i++)
            {
                GameObject thing;
                // Only the key item is matched by name here.
                if (names[i] == "ItemToInventory")
                {
                    thing = Obj(names[i], null, xs[i], 3.8f, "ObjToInventory");
                    thing.AddComponent<SpriteRenderer>().sprite = Blank("key");
                    thing.AddComponent<PolygonCollider2D>().enabled = false;
                    var key = thing.AddComponent<InventoryKeyCollide>();
                    key.itemWillCollideWith = "KeyDoor";
                    key.questObjectCollider = lockCollider;
                }
                else thing = r.Obj(names[i], xs[i], 3.8f, "Untagged");
                thing.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                var body = thing.AddComponent<Rigidbody2D>();
                // Kinematic bodies ignore gravity, so every thing stays on the shelf until its
                // body is changed.
                body.isKinematic = true;
                r.level.objRB.Add(body);
                thing.AddComponent<Level20CollideObj>().levelController = r.level;
            }
        }
    }
}
