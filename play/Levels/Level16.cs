/*
 * Builds room 16: a template point with a small kinematic trigger circle, which the touch creates
 * and drags, and six strings side by side whose sprite renderers are collected in order in the
 * controller's list.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 16: six strings; one stroke that plucks the first, the third and the sixth in that order opens the door.</summary>
    public static class Level16
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController16>(16);
            var point = Obj("Point", Obj("Prefabs", null, false).transform);
            point.AddComponent<CircleCollider2D>().radius = 0.25f;
            point.GetComponent<CircleCollider2D>().isTrigger = true;
            // A trigger only reports contacts when one side has a Rigidbody2D; kinematic means
            // gravity does not move the point.
            point.AddComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            point.AddComponent<Level16PointCollision>();
            r.touch.createAndMoveObject = true;
            r.touch.objToCreatePrefab = point;
            string[] names = { "First", "Second", "Third", "Fourth", "Fifth", "Six" };
            for (int i = 0; i < 6; i++)
            {
                // Strings stand one unit apart from x -2.5 to 2.5; list index i is string i+1.
                var s = r.Obj(names[i], -2.5f + i, -2f, "Player");
                s.transform.localScale = new Vector3(0.6f, 3f, 1f);
                s.AddComponent<Animator>();
                r.level.stringSpriteList.Add(s.GetComponent<SpriteRenderer>());
            }
        }
    }
}
