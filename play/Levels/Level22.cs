using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 22: each tap turns a wheel by 15 degrees; the button spins every wheel back by its own step, and the
    /// door opens when all four stop upright (each wheel turned by a whole number of its steps: 30, 45, 60, 90).
    /// </summary>
    public static class Level22
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController22>(22);
            float[] steps = { 30f, 45f, 60f, 90f };
            for (int i = 0; i < steps.Length; i++)
            {
                var wheel = Obj("Wheel" + (i + 1), null, -1.8f + 1.2f * i, -1.2f, "QuestObject");
                wheel.AddComponent<SpriteRenderer>().sprite = Blank("Wheel");
                wheel.AddComponent<CircleCollider2D>();
                var info = wheel.AddComponent<Level22RotateInfo>();
                info.degreesRotate = steps[i];
                info.isActive = true;
                r.level.rotateInfo.Add(info);
            }
            var button = r.Obj("Button", 0f, -2.1f);
            button.transform.localScale = new Vector3(1.2f, 0.5f, 1f);
            r.level.buttonCollider = button.GetComponent<BoxCollider2D>();
        }
    }
}
