using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 13: two sliding panels in front of the door, pulled apart at once with two fingers.</summary>
    public static class Level13
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController13>(13);
            var left = r.Obj("LeftDoor", -0.375f, 1.8f);
            var right = r.Obj("RightDoor", 0.375f, 1.8f);
            left.transform.localScale = right.transform.localScale = new Vector3(0.75f, 2.5f, 1f);
            r.level.leftDoor = left.transform;
            r.level.rightDoor = right.transform;
            r.level.startPosLeftDoor = left.transform.position;
            r.level.startPosRightDoor = right.transform.position;
            Add<SwipeController>("SwipeController").levelController = r.level;
        }
    }
}
