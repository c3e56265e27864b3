using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 23: a two-digit number shows; green is right for a multiple of 3, red for an odd number, grey for one
    /// that is only one of the two. Six right answers in a row open the door; a wrong one starts the count again.
    /// </summary>
    public static class Level23
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController23>(23);
            var digits = r.windows.gameWindows[0].transform;
            r.level.firstNumImage = Add<Image>("FirstNumber", digits);
            r.level.secondNumImage = Add<Image>("SecondNumber", digits);
            r.level.spriteNumbers = new Sprite[10];
            for (int i = 0; i < 10; i++) r.level.spriteNumbers[i] = Blank(i.ToString());
            string[] names = { "ButtonGreen", "ButtonRed", "ButtonGrey" };
            for (int i = 0; i < names.Length; i++)
            {
                var button = r.Obj(names[i], -1.5f + 1.5f * i, -2f);
                button.GetComponent<SpriteRenderer>().enabled = false;
                r.level.collidersOff.Add(button.GetComponent<BoxCollider2D>());
            }
        }
    }
}
