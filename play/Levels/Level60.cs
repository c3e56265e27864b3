using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 60: knock on the door again and again (a knock keeps the bar filling for half a second) until the bar is full.</summary>
    public static class Level60
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController60>(60);
            var knocker = r.Obj("Knocker", 0f, 1.8f);
            knocker.transform.localScale = r.door.transform.localScale;
            var slider = Add<Image>("KnockBar", GameObject.Find("GameWindow").transform);
            slider.fillAmount = 0f;
            Set(r.level, "m_slider", slider);
            Set(r.level, "m_knockTheDoor", knocker.GetComponent<BoxCollider2D>());
        }
    }
}
