using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 65: five rocks lie on a ledge in the wrong order; each is slid sideways and let go, and drops onto the
    /// nearest of the five marks below. Every mark holding its own rock (Rock1 on Mark1 … Rock5 on Mark5) opens the door.
    /// </summary>
    public static class Level65
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController65>(65);
            r.touch.moveSwipeObjBool = true;
            r.touch.moveLeftRightSwipe = true;
            var marks = new List<Level65PointInfo>();
            for (int i = 0; i < 5; i++)
            {
                var mark = Obj("Mark" + (i + 1), null, -2.2f + 1.1f * i, -2f);
                mark.AddComponent<Level65PointInfo>().m_rockInfo = (Level65ButtonInfo.RockInfo)i;
                r.level.l_points.Add(mark);
                marks.Add(mark.GetComponent<Level65PointInfo>());
            }
            int[] onLedge = { 3, 5, 1, 4, 2 };
            var rocks = new List<Level65ButtonInfo>();
            var colliders = new List<BoxCollider2D>();
            for (int i = 0; i < 5; i++)
            {
                var rock = r.Obj("Rock" + onLedge[i], -2.2f + 1.1f * i, -0.5f, "MoveSwipedObject");
                rock.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var info = rock.AddComponent<Level65ButtonInfo>();
                info.m_levelController65 = r.level;
                info.m_rockInfo = (Level65ButtonInfo.RockInfo)(onLedge[i] - 1);
                info.m_rockSpriteRend = rock.GetComponent<SpriteRenderer>();
                info.m_stoneTopSpriteRend = Add<SpriteRenderer>("Top", rock.transform);
                rocks.Add(info);
                colliders.Add(rock.GetComponent<BoxCollider2D>());
            }
            Set(r.level, "l_pointInfo", marks);
            Set(r.level, "l_level65BtnInfo", rocks);
            Set(r.level, "l_collidersOff", colliders);
        }
    }
}
