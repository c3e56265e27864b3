/*
 * Builds room 32: four projectors, each holding one fixed digit from 3, 8, 5, 9 and paired with a
 * hidden light below it. It then adds a nine-key keypad from Level36.Keypad, whose keys each get a
 * hidden pressed sprite and a matching appear point. Last comes a rate-us window with two buttons
 * on the first game window. The controller receives all of these through its lists and the
 * m_rateUs field.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 32: each projector keeps one digit in place while it shuffles the others (3, 8, 5, 9);
    /// with the projectors off, enter 3859. The room then asks to be rated.
    /// </summary>
    public static class Level32
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController32>(32);
            // firstNumber is "3", the first digit of the clue sequence.
            r.level.firstNumber = "3";
            int[] clues = { 3, 8, 5, 9 };
            for (int i = 0; i < 4; i++)
            {
                // Projectors step 1.4 from x -2.1 (-2.1, -0.7, 0.7, 2.1) on y 4, and each light
                // sits one unit lower at y 3.
                var projector = r.Obj("Button" + (i + 1), -2.1f + 1.4f * i, 4f);
                projector.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                projector.AddComponent<Level32ButtonInfo>().numStatic = clues[i];
                r.level.projectorsList.Add(projector.GetComponent<Level32ButtonInfo>());
                var light = Add<SpriteRenderer>(Obj("Light" + (i + 1), null, -2.1f + 1.4f * i, 3f));
                light.enabled = false;
                r.level.lightsProjectorsList.Add(light);
            }
            var keypad = Obj("Keypad", null, 0f, -1.5f).transform;
            // Keypad returns its colliders in order 1 to 9, so buttonTransform,
            // buttonsCollidersList and pointsToAppearList line up index by index.
            foreach (var digit in Level36.Keypad(r, keypad))
            {
                Add<SpriteRenderer>(Obj("Button_Push", digit.transform)).enabled = false;
                r.level.buttonTransform.Add(digit.transform);
                r.level.buttonsCollidersList.Add(digit);
                var point = Obj("Point" + digit.name, keypad);
                // Point and digit share the keypad as parent, so copying the local position puts
                // each point exactly on its digit.
                point.transform.localPosition = digit.transform.localPosition;
                r.level.pointsToAppearList.Add(point.transform);
            }

            var rateUs = Add<RateUs>("RateUs");
            rateUs.appRating = Add<AppRating>(rateUs.gameObject);
            rateUs.rateUsWindow = Obj("RateUsWindow", r.windows.gameWindows[0].transform, false);
            Button("RateButton", rateUs.rateUsWindow.transform, rateUs.f_Rate);
            Button("LaterButton", rateUs.rateUsWindow.transform, rateUs.f_Close);
            Set(r.level, "m_rateUs", rateUs);
        }
    }
}
