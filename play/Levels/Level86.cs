using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 86: turn both circles upright (the upper one starts at 90 degrees, the lower at 180), then hold the phone upright.</summary>
    public static class Level86
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController86>(86);
            r.touch.rotateObj = true;
            Set(r.level, "m_upperCircle", Circle("UpperCircle", -1f, 90f));
            Set(r.level, "m_lowerCircle", Circle("LowerCircle", -3f, 180f));
        }

        static Transform Circle(string name, float y, float angle)
        {
            var g = Obj(name, null, 0f, y, "QuestObject");
            g.transform.rotation = Quaternion.Euler(0f, 0f, angle);
            g.AddComponent<SpriteRenderer>().sprite = Blank(name);
            g.AddComponent<CircleCollider2D>();
            return g.transform;
        }
    }
}
