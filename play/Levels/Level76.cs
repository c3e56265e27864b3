/*
 * Builds room 76: a multi-finger handler cross-linked with the level controller, two rings with
 * their own circle colliders and swipe directions, and the chain and scissors groups, whose child
 * markers go to the controller.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 76: two fingers at once swipe the left ring left and the right ring right; the scissors then cut the chain.
    /// </summary>
    public static class Level76
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController76>(76);
            // The handler and the controller each get a reference to the other, and both links are
            // set here.
            var fingers = Add<Level76MultiFinger>("MultiFinger");
            Set(fingers, "levelController", r.level);
            Set(r.level, "m_level76MultiFinger", fingers);
            // Each tuple's x sets both the ring's position and its field: LeftRing at x = -1 goes
            // to m_leftCircle, RightRing at 1 to m_rightCircle.
            foreach (var (name, x, way) in new[] { ("LeftRing", -1f, SwipeDirection.Left), ("RightRing", 1f, SwipeDirection.Right) })
            {
                var ring = Obj(name, null, x, -1.5f, "SwipeObject");
                var circle = ring.AddComponent<CircleCollider2D>();
                var info = ring.AddComponent<Level76ObjInfo>();
                info.m_swipeDirection = way;
                Set(info, "m_colliderOwn", circle);
                Set(r.level, x < 0f ? "m_leftCircle" : "m_rightCircle", ring.transform);
            }
            var chains = Obj("Chains", null, 0f, -1.5f);
            var scissors = Obj("Scissors", null, 0f, -1.5f);
            Set(r.level, "m_chains", chains);
            // Fields are set by name, so these strings must match the controller's field spelling
            // exactly, including "m_cissors".
            Set(r.level, "m_cissors", scissors);
            Set(r.level, "m_chainUp", Obj("ChainUp", chains.transform).transform);
            Set(r.level, "m_chainDown", Obj("ChainDown", chains.transform).transform);
            Set(r.level, "m_cissorsBack", Obj("ScissorsBack", scissors.transform).transform);
            Set(r.level, "m_cissorsUp", Obj("ScissorsUp", scissors.transform).transform);
        }
    }
}
