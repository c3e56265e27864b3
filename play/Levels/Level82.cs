using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 82: turning the lever arm moves the three prongs of the lock; at its own angles a prong stands out and can be
    /// pressed. Prong2 (out at 90-110 degrees) is the one that opens the door; Prong1 stands out at 30-50, Prong3 at 200-220.
    /// </summary>
    public static class Level82
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController82>(82);
            r.touch.rotateObj = true;
            var off = new List<Collider2D> { r.Obj("LeverArm", 0f, -2.5f).GetComponent<BoxCollider2D>() };
            Set(r.level, "m_rotateObj", Obj("Cylinder", null, 0f, -0.5f).transform);
            var prongs = new List<Leve82ProngInfo>();
            var outAt = new[] { Leve82ProngInfo.Degreeses.D30_40, Leve82ProngInfo.Degreeses.D90_100, Leve82ProngInfo.Degreeses.D200_210 };
            for (int i = 0; i < 3; i++)
            {
                var g = r.Obj("Prong" + (i + 1), i - 1f, -0.5f);
                var prong = g.AddComponent<Leve82ProngInfo>();
                var collider = g.GetComponent<BoxCollider2D>();
                collider.enabled = false;
                var positions = new List<Leve82ProngInfo.Info>();
                for (var d = Leve82ProngInfo.Degreeses.D0_10; d <= Leve82ProngInfo.Degreeses.D350_359; d++)
                    positions.Add(new Leve82ProngInfo.Info { m_degreeses = d, m_position = new Vector3(i - 1f, d == outAt[i] || d == outAt[i] + 1 ? 0f : -0.5f, 0f) });
                Set(prong, "m_colliderOnDegreesFirst", outAt[i]);
                Set(prong, "m_colliderOnDegreesSecond", outAt[i] + 1);
                Set(prong, "m_colliderOwn", collider);
                Set(prong, "l_info", positions);
                Set(prong, "m_levelController", r.level);
                prong.b_isWinProng = i == 1;
                prongs.Add(prong);
                off.Add(collider);
            }
            Set(r.level, "l_level82ProngInfo", prongs);
            Set(r.level, "l_collidersOff", off);
        }
    }
}
