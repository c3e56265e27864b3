using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 88: eight cobwebs, each swept away by the racket (from the inventory) held on it for three seconds. Web7 and Web8
    /// are reached only when both spiders are gone: the spray on Spider1 chases it off and gives a second spray, which chases off Spider2.
    /// </summary>
    public static class Level88
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController88>(88);
            var racket = r.Key("Racket", -2f, -2.8f, "", null);
            racket.objSendTake = r.level.gameObject;
            racket.methodNameTake = "f_PickUpRaq";
            Set(r.level, "m_raqObjOff", Obj("RacketHook", null, -2f, -2.3f));

            Collider2D spider1 = Spider(r, "Spider1", 4f), spider2 = Spider(r, "Spider2", -1.5f);
            var spray = r.Key("Spray", 2f, -2.8f, "QuestObject", spider1);
            spray.objSendTake = spray.objSend = r.level.gameObject;
            spray.methodNameTake = "f_PickUpSpray";
            spray.methodName = "f_AddNextSpray";
            Set(r.level, "m_sprayPbjOff", Obj("SprayShelf", null, 2f, -2.3f));
            var next = r.Key("NextSpray", 2f, -2.8f, "QuestObject", spider2);
            next.objSend = r.level.gameObject;
            next.methodName = "f_RemoveLastSpider";
            next.gameObject.SetActive(false);
            Set(r.level, "m_nextSpray", next);

            var colliders = new List<Collider2D>();
            var sprites = new List<SpriteRenderer>();
            var places = new[] { (-2f, 3f), (2f, 3f), (-2f, 1.5f), (2f, 1.5f), (-2f, 0f), (2f, 0f), (-1.2f, -1.5f), (1.2f, -1.5f) };
            for (int i = 0; i < 8; i++)
            {
                var web = r.Obj("Web" + (i + 1), places[i].Item1, places[i].Item2, "Untagged");
                var sweep = web.AddComponent<Level88RaqCollide>();
                Set(sweep, "m_ownSpriteRend", web.GetComponent<SpriteRenderer>());
                Set(sweep, "m_levelController", r.level);
                colliders.Add(web.GetComponent<BoxCollider2D>());
                sprites.Add(web.GetComponent<SpriteRenderer>());
            }
            colliders[6].enabled = colliders[7].enabled = false;
            Set(r.level, "l_collidersOnAfterUseSpray", new List<Collider2D> { colliders[6], colliders[7] });
            Set(r.level, "l_collidersOff", colliders);
            Set(r.level, "l_spritesOff", sprites);
        }

        /// <summary>A spider (field m_spider1 or m_spider2) whose collider the spray that is meant for it switches on.</summary>
        static Collider2D Spider(Room<LevelController88> r, string name, float y)
        {
            var spider = r.Obj(name, 0f, y);
            var collider = spider.GetComponent<BoxCollider2D>();
            collider.enabled = false;
            Set(r.level, "m_" + name.ToLower(), spider.transform);
            return collider;
        }
    }
}
