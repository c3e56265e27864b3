using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 45: both hands held at once, with two fingers, open the door; a hand let go alone goes dead.</summary>
    public static class Level45
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController45>(45);
            r.level.touchLeftCollider = r.Obj("LeftHand", -1.5f, -1.5f).GetComponent<BoxCollider2D>();
            r.level.touchRightCollider = r.Obj("RightHand", 1.5f, -1.5f).GetComponent<BoxCollider2D>();
            var touch = Add<Level45Touch>("HandsTouch");
            touch.levelController = r.level;
            touch.objTouchLeft = "LeftHand";
            touch.objTouchRight = "RightHand";
        }
    }
}
