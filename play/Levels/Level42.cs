using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 42: the lever, from the top (local y 3.95), pulled down below 1.7 in one fast stroke strikes the spark that opens the door.</summary>
    public static class Level42
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController42>(42);
            r.touch.moveSwipeObjBool = true;
            r.touch.moveUpDownSwipe = true;
            r.touch.yPositionObjMin = 1.5f;
            r.touch.yPositionObjMax = 4f;
            var lever = r.Obj("Lever", -1.8f, 3.95f, "MoveSwipedObject");
            lever.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            Set(r.level, "m_mainMechanizm", lever);
            Set(r.level, "m_stickLeft", Obj("StickLeft", null, -2.2f, 3f).transform);
            Set(r.level, "m_stickRight", Obj("StickRight", null, -1.4f, 3f).transform);
            var spark = Add<SpriteRenderer>("Spark");
            spark.color = new Color(1f, 1f, 1f, 0f);
            Set(r.level, "m_sparkSprite", spark);
            Set(r.level, "m_fireObjAnim", Obj("Fire", null, false));
        }
    }
}
