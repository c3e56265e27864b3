/*
 * Builds room 4: four buttons of growing size, all placed at (0, -2), each handing its name,
 * sprite, transform and its own appear point to the controller. The tutorial gets each button and
 * a count point above that button's appear point, through field names built from the size names.
 * The tutorial is built first so the loop can fill it.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 4: press the four shuffled buttons from the smallest to the largest.</summary>
    public static class Level4
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController4>(4);
            var tutorial = Tutorial4();
            string[] names = { "Small", "Big", "Large", "Largest" };
            string[] fields = { "small", "big", "large", "largest" };
            for (int i = 0; i < 4; i++)
            {
                var button = r.Obj(names[i], 0f, -2f);
                // Scale grows by 0.2 per button: 0.5, 0.7, 0.9 and 1.1 for Small to Largest.
                button.transform.localScale = Vector3.one * (0.5f + 0.2f * i);
                button.AddComponent<Level4ButtonsInfo>().nameButton = names[i];
                r.level.buttonsSprites.Add(button.GetComponent<SpriteRenderer>());
                r.level.buttonTransform.Add(button.transform);
                // Appear points sit at x -1.8, -0.6, 0.6 and 1.8 on y -2; the count points below
                // use the same x at y -0.5.
                r.level.pointsToAppearList.Add(Obj("Point" + (i + 1), null, -1.8f + 1.2f * i, -2f).transform);
                // Field names are built as "m_" + fields[i] + "Btn", e.g. m_smallBtn, so fields
                // must match the tutorial's field names exactly.
                Set(tutorial, "m_" + fields[i] + "Btn", button.transform);
                Set(tutorial, "m_" + fields[i] + "CountPoint", Obj("CountPoint" + (i + 1), null, -1.8f + 1.2f * i, -0.5f).transform);
            }
            Set(r.level, "m_tutorial", tutorial);
        }

        /// <summary>The tutorial shows a number over a count point and a hand under the button to press.</summary>
        static TutorialLevel4 Tutorial4()
        {
            var tutorial = Add<TutorialLevel4>("Tutorial");
            foreach (string name in new[] { "smallObjTr", "bigObjTr" })
            {
                // The first name gets the TutorialNumber sprite and the second the TutorialHand;
                // both start fully transparent and go into m_smallObjTr and m_bigObjTr.
                var sprite = Add<SpriteRenderer>(name == "smallObjTr" ? "TutorialNumber" : "TutorialHand", tutorial.transform);
                sprite.color = new Color(1f, 1f, 1f, 0f);
                Set(tutorial, "m_" + name, sprite.transform);
            }
            return tutorial;
        }
    }
}
