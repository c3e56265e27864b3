/*
 * Builds room 33: two pictures, each of three rotatable pieces turned to 90, 180 and 270 degrees,
 * with the second hidden at start. The controller also gets the list of angle steps, a black
 * backdrop, a skeleton with a two-point path and the switch button's collider.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 33: turn the three pieces of each of the two pictures upright; the button switches the pictures.</summary>
    public static class Level33
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController33>(33);
            r.touch.rotateObj = true;
            // Angles run from -270 to 270 in steps of 90, which covers every start angle below and
            // 0.
            r.level.pointsAngleList.AddRange(new[] { -270f, -180f, -90f, 0f, 90f, 180f, 270f });
            r.level.objQuestFirst = Obj("QuestFirst", null, 0f, 2.3f);
            r.level.objQuestSecond = Obj("QuestSecond", null, 0f, 2.3f);
            float[] angles = { 90f, 180f, 270f };
            for (int i = 0; i < 6; i++)
            {
                // Pieces 1-3 go under QuestFirst and 4-6 under QuestSecond; i % 3 gives each group
                // the x offsets -1.6, 0, 1.6 and the angles 90, 180, 270, so both pictures start
                // with the same turns.
                var piece = Obj("Piece" + (i + 1), (i < 3 ? r.level.objQuestFirst : r.level.objQuestSecond).transform, -1.6f + 1.6f * (i % 3), 2.3f, "QuestObject");
                piece.transform.localScale = new Vector3(1.3f, 1.3f, 1f);
                piece.transform.localEulerAngles = new Vector3(0f, 0f, angles[i % 3]);
                piece.AddComponent<SpriteRenderer>().sprite = Blank(piece.name);
                piece.AddComponent<PolygonCollider2D>();
                var info = piece.AddComponent<Level33RotateInfo>();
                // currentRotation gets the same value as the euler angle, so the stored angle and
                // the visible one agree from the start.
                info.currentRotation = angles[i % 3];
                (i < 3 ? r.level.objectsFirstList : r.level.objectsSecondList).Add(info);
            }
            // Only the first picture shows at start.
            r.level.objQuestSecond.SetActive(false);
            r.level.objBlackBack = Obj("BlackBack", null, false);
            r.level.trSkeleton = Obj("Skeleton", null, 0f, -9f).transform;
            // The skeleton starts at y -9, the path's second point; the first point is y -3.
            r.level.pathhSkeleton = new[] { new Vector3(0f, -3f, 0f), new Vector3(0f, -9f, 0f) };
            r.level.buttonColliderOff = r.Obj("Button", 2f, -2.1f).GetComponent<BoxCollider2D>();
        }
    }
}
