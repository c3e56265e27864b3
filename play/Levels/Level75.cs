using DraleRa;
using UnityEngine;
using UnityEngine.UI;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 75: a pump handle; each swipe up fills the left gauge a quarter, each swipe down the right one, and both drain
    /// (half a gauge a second). Both full at once open the door.
    /// </summary>
    public static class Level75
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController75>(75);
            r.touch.swipeObj = true;
            var pump = r.Obj("Pump", 0f, -1.5f, "SwipeObject");
            Set(r.level, "m_colliderOff", pump.GetComponent<BoxCollider2D>());
            var gauges = r.windows.gameWindows[0].transform;
            Set(r.level, "m_leftImage", Add<Image>("LeftGauge", gauges));
            Set(r.level, "m_rightImage", Add<Image>("RightGauge", gauges));
        }
    }
}
