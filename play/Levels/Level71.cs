/*
 * Builds room 71 by placing four swipe stones in a row, each given its required direction, the
 * level controller and four marker points, then adding them to the controller's list in the same
 * order as the directions.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 71: four stones, each swiped its own way in turn (up, left, down, right); a wrong way sends them all back.</summary>
    public static class Level71
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController71>(71);
            r.touch.swipeObj = true;
            SwipeDirection[] ways = { SwipeDirection.Up, SwipeDirection.Left, SwipeDirection.Down, SwipeDirection.Right };
            for (int i = 0; i < ways.Length; i++)
            {
                // The stones are spread evenly from x = -2 to x = 2: i = 0 gives -2, i = 1 gives
                // about -0.67, i = 3 gives 2.
                float x = -2f + 4f / 3f * i, y = -2f;
                var stone = r.Obj("Stone" + (i + 1), x, y, "SwipeObject");
                stone.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                // Only Stone1 starts with its collider on, so the first swipe can only go to it.
                stone.GetComponent<BoxCollider2D>().enabled = i == 0;
                var info = stone.AddComponent<Level71ObjectInfo>();
                Set(info, "m_swipeDirection", ways[i]);
                Set(info, "m_levelcontroller", r.level);
                // The markers have no parent and sit at fixed world points half a unit off each
                // side of the stone.
                foreach (var (side, dx, dy) in new[] { ("Left", -0.5f, 0f), ("Right", 0.5f, 0f), ("Up", 0f, 0.5f), ("Down", 0f, -0.5f) })
                    Set(info, "m_point" + side, Obj(stone.name + side, null, x + dx, y + dy).transform);
                r.level.l_level71ObjectInfo.Add(info);
            }
        }
    }
}
