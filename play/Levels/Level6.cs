/*
 * Builds room 6's four lamp lights and five numbered buttons and stores them in the controller's
 * lampsLights and buttonsSprites.
 */
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 6: the four lamps blink 4, 2, 5 and 1 times; press the buttons in that order.</summary>
    public static class Level6
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController6>(6);
            for (int i = 0; i < 4; i++)
            {
                var light = Add<SpriteRenderer>("LampLight" + (i + 1));
                // Lamps stand 1 apart, from x -1.5 to 1.5, at y 4.
                light.transform.position = new Vector3(-1.5f + i, 4f, 0f);
                // Alpha 0 makes each lamp fully transparent at the start.
                light.color = new Color(1f, 1f, 1f, 0f);
                r.level.lampsLights.Add(light);
            }
            // The array is sized for exactly the five buttons the next loop writes by index.
            r.level.buttonsSprites = new Collider2D[5];
            for (int i = 0; i < 5; i++)
            {
                var button = r.Obj("Button" + (i + 1), -2f + i, -2f);
                button.transform.localScale = new Vector3(0.8f, 0.8f, 1f);
                var info = button.AddComponent<Level6ButtonInfo>();
                // Button numbers are the strings 1 to 5, one higher than the loop index.
                info.num = (i + 1).ToString();
                info.m_spriteRend = button.GetComponent<SpriteRenderer>();
                info.m_spriteRend.enabled = false;
                r.level.buttonsSprites[i] = button.GetComponent<Collider2D>();
            }
        }
    }
}
