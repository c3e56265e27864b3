using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 72: four blocks, each slides its own way (Block1 up, Block2 right, Block3 down, Block4 left) and lights up;
    /// they must go in the order Block3, Block1, Block4, Block2, or all slide back.
    /// </summary>
    public static class Level72
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController72>(72);
            r.touch.swipeObj = true;
            var ways = new[] { (SwipeDirection.Up, 0f, 0.5f), (SwipeDirection.Right, 0.5f, 0f), (SwipeDirection.Down, 0f, -0.5f), (SwipeDirection.Left, -0.5f, 0f) };
            var order = new List<Level72ObjectInfo.Level72Counter>
            {
                Level72ObjectInfo.Level72Counter.Third, Level72ObjectInfo.Level72Counter.First,
                Level72ObjectInfo.Level72Counter.Fourth, Level72ObjectInfo.Level72Counter.Second
            };
            Set(r.level, "l_winCounter", order);
            for (int i = 0; i < ways.Length; i++)
            {
                float x = -2f + 4f / 3f * i, y = -2f;
                var block = r.Obj("Block" + (i + 1), x, y, "SwipeObject");
                block.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var light = Add<SpriteRenderer>("Light" + (i + 1), block.transform);
                light.enabled = false;
                var info = block.AddComponent<Level72ObjectInfo>();
                info.m_level72Enum = (Level72ObjectInfo.Level72Counter)i;
                Set(info, "m_swipeDirection", ways[i].Item1);
                Set(info, "m_lightSpriteRend", light);
                Set(info, "m_endPos", new Vector3(x + ways[i].Item2, y + ways[i].Item3, 0f));
                Set(info, "m_levelcontroller72", r.level);
                r.level.l_level72ObjInfo.Add(info);
            }
        }
    }
}
