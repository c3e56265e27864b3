/*
 * Builds room 73 in three layers: the picture with a lock collider under it, a knife key aimed at
 * the picture, and a hidden mechanism of three linked dials with a separate turner object.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 73: the knife cuts the picture away from the lock; a tap on the lock opens its dials. Each dial, in turn,
    /// is turned back upright by its handle (Dial1 clockwise, Dial2 anticlockwise, Dial3 clockwise, 20 degrees each);
    /// pulling a dial the wrong way hands the turn back to the dial before it.
    /// </summary>
    public static class Level73
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController73>(73);
            var picture = r.Obj("Picture", 1.8f, 1.8f, "Picture");
            var lockObj = r.Obj("PictureLock", 1.8f, 1.8f);
            lockObj.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            var lockCollider = lockObj.GetComponent<BoxCollider2D>();
            // The lock's collider starts off and is handed to both the picture info and the lock
            // info, so both work on the same collider.
            lockCollider.enabled = false;
            var pictureInfo = picture.AddComponent<Level73PictureInfo>();
            Set(pictureInfo, "m_pictureSprRend", picture.GetComponent<SpriteRenderer>());
            Set(pictureInfo, "m_pictureCollider", picture.GetComponent<BoxCollider2D>());
            Set(pictureInfo, "m_underPictureCollider", lockCollider);

            var knifeSprite = Obj("KnifeSprite", null, -1.8f, 3f);
            knifeSprite.AddComponent<SpriteRenderer>();
            // The knife is aimed at the picture's collider. The Take pair names a method on the
            // game object when the knife is picked up; the other pair names a method on the
            // picture when it is used. These names are plain strings that the compiler does not
            // check.
            var knife = r.Key("Knife", -1.8f, 3f, "Picture", picture.GetComponent<BoxCollider2D>());
            knife.transform.localScale = new Vector3(0.5f, 0.5f, 1f);
            knife.objSendTake = r.game.gameObject;
            knife.methodNameTake = "f_GetKnifeToInventory";
            knife.objSend = picture;
            knife.methodName = "f_UseKnife";
            Set(r.level, "m_itemKnifeSprite", knifeSprite);

            var mechanism = Obj("Mechanism", null, 0f, -1.5f);
            var lockInfo = lockObj.AddComponent<Level73LockObjInfo>();
            Set(lockInfo, "m_underPictureCollider", lockCollider);
            Set(lockInfo, "m_mainMechanizm", mechanism);
            Set(r.level, "m_mainMechanizm", mechanism);
            var signs = new List<Level73SignInfo>();
            // The list holds the lock collider followed by the three dial handles, four entries in
            // all.
            var colliders = new List<Collider2D> { lockCollider };
            var turns = new[] { Level73SignInfo.RotateInfo.Right, Level73SignInfo.RotateInfo.Left, Level73SignInfo.RotateInfo.Right };
            for (int i = 0; i < turns.Length; i++)
            {
                var dial = Obj("Dial" + (i + 1), mechanism.transform, -1.5f + 1.5f * i, -1.5f, "Player");
                // Each dial starts 20 degrees off upright, signed by its turn: Dial1 at 20, Dial2
                // at -20, Dial3 at 20.
                dial.transform.localEulerAngles = new Vector3(0f, 0f, turns[i] == Level73SignInfo.RotateInfo.Right ? 20f : -20f);
                var handle = dial.AddComponent<CircleCollider2D>();
                // The handle is a small circle 0.8 units right of the dial's centre, and only
                // Dial1's handle starts enabled.
                handle.offset = new Vector2(0.8f, 0f);
                handle.radius = 0.25f;
                handle.enabled = i == 0;
                var sign = dial.AddComponent<Level73SignInfo>();
                sign.m_rotateInfo = turns[i];
                // currentCount is the dial's index, 0 to 2; only Dial3 is flagged as the last.
                sign.currentCount = i;
                sign.b_lastObject = i == turns.Length - 1;
                Set(sign, "m_ownCollider", handle);
                signs.Add(sign);
                colliders.Add(handle);
            }
            // The dials are linked in both directions: Dial1 has only a next, Dial3 only a back,
            // and Dial2 has both.
            for (int i = 0; i < signs.Count; i++)
            {
                if (i > 0) Set(signs[i], "m_signInfoBack", signs[i - 1]);
                if (i < signs.Count - 1) Set(signs[i], "m_signInfoNext", signs[i + 1]);
            }
            // The mechanism is hidden only after all three dials are built inside it.
            mechanism.SetActive(false);
            Set(r.level, "l_level73SignInfo", signs);
            Set(r.level, "l_collidersOff", colliders);
            Set(Add<Level73Rotate>("DialTurner"), "m_levelController", r.level);
        }
    }
}
