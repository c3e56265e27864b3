using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 5: shake the phone until every dish has fallen off the shelf; the last one leaves a key for the door's lock.</summary>
    public static class Level5
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController5>(5);
            r.Obj("Floor", 0f, -3.5f, "Floor").transform.localScale = new Vector3(7f, 0.4f, 1f);
            var keyhole = r.Obj("Lock", 0.5f, 1.5f, "KeyDoor");
            keyhole.transform.localScale = new Vector3(0.4f, 0.4f, 1f);
            keyhole.GetComponent<BoxCollider2D>().enabled = false;
            var key = r.Key("Key", 0f, 0f, "KeyDoor", keyhole.GetComponent<BoxCollider2D>());
            key.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            key.gameObject.SetActive(false);
            r.level.key = key.gameObject;
            // First the dishes that slide left (to the left end of the shelf), then the vases that slide right.
            var dishes = new (string name, float x)[] { ("Cup", -2.3f), ("Teapot", -1.3f), ("Vase2", 2.3f), ("Vase1", 1.3f) };
            foreach (var (name, x) in dishes)
            {
                var dish = r.Obj(name, x, 0.3f, "Untagged");
                dish.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
                var teapot = dish.AddComponent<TeapotCollider>();
                teapot.spriteRenderer = dish.GetComponent<SpriteRenderer>();
                teapot.rb = dish.AddComponent<Rigidbody2D>();
                teapot.rb.isKinematic = true;
                teapot.brokeSprite = Blank(name + "Broken");
                teapot.levelController = r.level;
                r.level.dishes.Add(dish);
            }
            var tutorial = Tutorial.Build<TutorialLevel5>();
            tutorial.transform.position = new Vector3(0f, -1.5f, 0f);
            Set(r.level, "m_tutorial", tutorial);
        }
    }
}
