using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 101: the twelve signs of the zodiac in a ring round a magic ball. The book on the shelf (Book, closed again by a tap on
    /// OpenBook) shows them in zodiac order and clears the lit ones; a tap lights a sign; the ball, tapped with all twelve lit
    /// in the book's order, opens the door, else it shakes.
    /// </summary>
    public static class Level101
    {
        static readonly string[] Signs = { "Aries", "Taurus", "Gemini", "Cancer", "Leo", "Virgo", "Libra", "Scorpio", "Sagittarius", "Capricorn", "Aquarius", "Pisces" };

        public static void Build()
        {
            var r = Frame.Build<LevelController101>(101);
            var stand = Obj("BallStand", null, 0f, -1.25f);
            var ball = r.Obj("MagicBall", 0f, -1.25f, "QuestObject", stand.transform).AddComponent<Level101MagicBall>();
            ball.transform.localScale = Vector3.one * 0.8f;
            var shine = Add<SpriteRenderer>("Shine", ball.transform);
            shine.transform.localScale = Vector3.zero;
            Set(ball, "m_levelController", r.level);
            Set(ball, "m_circleShine", shine);

            var openBook = r.Obj("OpenBook", 0f, 2f);
            openBook.transform.localScale = new Vector3(4f, 3f, 1f);
            openBook.SetActive(false);
            var book = r.Obj("Book", -2f, 3.8f);
            book.transform.localScale = Vector3.one * 0.6f;
            foreach (var g in new[] { book, openBook })
            {
                var open = g.AddComponent<Level101OpenCloseBook>();
                Set(open, "m_levelController", r.level);
                Set(open, "m_book", openBook);
                Set(open, "m_colliderButton", book.GetComponent<Collider2D>());
                Set(open, "m_colliderMagicOrb", ball.GetComponent<Collider2D>());
            }
            Set(r.level, "m_book", openBook);

            var win = new List<Level101ButtonsInfo>();
            var off = new List<Collider2D> { book.GetComponent<Collider2D>(), ball.GetComponent<Collider2D>() };
            for (int i = 0; i < Signs.Length; i++)
            {
                float a = i * Mathf.PI / 6f;
                var sign = r.Obj(Signs[i], 1.7f * Mathf.Sin(a), -1.5f + 1.7f * Mathf.Cos(a));
                sign.transform.localScale = Vector3.one * 0.45f;
                sign.GetComponent<SpriteRenderer>().color = new Color(1f, 1f, 1f, 0f);
                var info = sign.AddComponent<Level101ButtonsInfo>();
                info.m_counterInfo = (Level101ButtonsInfo.NumberCountEnum)i;
                Set(info, "m_ownSprite", sign.GetComponent<SpriteRenderer>());
                Set(info, "m_ownCollider", sign.GetComponent<Collider2D>());
                Set(info, "m_levelController", r.level);
                win.Add(info);
                off.Add(sign.GetComponent<Collider2D>());
            }
            Set(r.level, "l_winList", win);
            Set(r.level, "l_collidersoff", off);
        }
    }
}
