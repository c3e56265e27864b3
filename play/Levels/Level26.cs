using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 26: nine stones on a slowly turning wheel, each with a hidden digit that shows while the Button is held.
    /// Press the stones from 1 to 9 (Stone4, Stone9, Stone2, Stone7, Stone1, Stone5, Stone8, Stone3, Stone6); a wrong
    /// sequence of nine sends them all back.
    /// </summary>
    public static class Level26
    {
        static readonly string[] digits = { "5", "3", "8", "1", "6", "9", "4", "7", "2" };

        public static void Build()
        {
            var r = Frame.Build<LevelController26>(26);
            r.door.transform.position = new Vector3(0f, 3.3f, 0f);
            var wheel = Obj("Wheel", null, 0f, -0.8f);
            r.level.rotateObject = wheel.transform;
            r.level.button = r.Obj("Button", 0f, -3.2f);
            for (int i = 0; i < 9; i++)
            {
                float angle = i * 40f * Mathf.Deg2Rad;
                var stone = r.Obj("Stone" + (i + 1), 0f, 0f, "QuestObject", wheel.transform);
                stone.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
                var info = stone.AddComponent<Level26ButtonInfo>();
                info.num = digits[i];
                info.startPos = new Vector3(1.8f * Mathf.Sin(angle), 1.8f * Mathf.Cos(angle), 0f);
                info.endPos = info.startPos * 0.7f;
                stone.transform.localPosition = info.startPos;
                var digit = Add<SpriteRenderer>("Digit" + digits[i], stone.transform);
                digit.sprite = Blank(digits[i]);
                digit.color = new Color(1f, 1f, 1f, 0f);
                r.level.showButtonsNumList.Add(digit);
                r.level.buttons.Add(info);
            }
        }
    }
}
