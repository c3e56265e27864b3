using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 27: two windows turn up a random picture every second; press the Button while both show the star
    /// (they do at least every fifteenth second) and the door opens.
    /// </summary>
    public static class Level27
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController27>(27);
            r.level.button = r.Obj("Button", 0f, -2.1f).transform;
            r.level.leftSprite = Add<SpriteRenderer>("LeftWindow");
            r.level.leftSprite.transform.position = new Vector3(-1f, -0.5f, 0f);
            r.level.rightSprite = Add<SpriteRenderer>("RightWindow");
            r.level.rightSprite.transform.position = new Vector3(1f, -0.5f, 0f);
            foreach (string name in new[] { "Apple", "Bell", "Cherry", "Star", "Lemon", "Seven" })
                r.level.spriteList.Add(Blank(name));
            r.level.numOfSpriteToWin = 3;
        }
    }
}
