using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 28: two piles of six plates beside a sample pile. Each press of ButtonLeft/ButtonRight shuffles its pile;
    /// the fifth press in a row lays it in order. The door opens when the left pile's lower half and the right pile's
    /// upper half match the sample.
    /// </summary>
    public static class Level28
    {
        static readonly string[] sample = { "Red", "Green", "Blue", "Yellow", "White", "Black" };

        public static void Build()
        {
            var r = Frame.Build<LevelController28>(28);
            Set(r.level, "leftButton", r.Obj("ButtonLeft", -2.1f, -0.6f).GetComponent<Collider2D>());
            Set(r.level, "rightButton", r.Obj("ButtonRight", 2.1f, -0.6f).GetComponent<Collider2D>());
            for (int i = 0; i < 6; i++)
                r.level.pointsList.Add(Obj("Point" + (i + 1), null, 0f, -3f + 0.3f * i).transform);
            Pile("SamplePile", 0f, sample, r.level.centerObjsList);
            // The left pile is in order at the bottom, the right one at the top; both start out of order.
            Pile("LeftPile", -1.2f, new[] { "Blue", "Black", "Red", "White", "Green", "Yellow" }, r.level.leftObjsList, r.level.leftObjsFinishPosList,
                new[] { 2, 4, 0, 5, 1, 3 });
            Pile("RightPile", 1.2f, new[] { "White", "Yellow", "Black", "Red", "Blue", "Green" }, r.level.rightObjsList, r.level.rightObjsFinishPosList,
                new[] { 3, 5, 4, 1, 0, 2 });
        }

        /// <summary>A pile of plates named <paramref name="names"/> from the bottom up; <paramref name="order"/> gives which plate lies where once the pile is in order.</summary>
        static void Pile(string name, float x, string[] names, List<Transform> list, List<Transform> finish = null, int[] order = null)
        {
            var pile = Obj(name, null, x, 0f).transform;
            for (int i = 0; i < names.Length; i++)
            {
                var plate = Add<SpriteRenderer>(names[i], pile);
                plate.sprite = Blank(names[i]);
                plate.transform.localPosition = new Vector3(0f, -3f + 0.3f * i, 0f);
                list.Add(plate.transform);
            }
            if (finish != null) foreach (int i in order) finish.Add(list[i]);
        }
    }
}
