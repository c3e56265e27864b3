/*
 * Builds room 52's three columns, each an up button carrying its target number, a marker sprite,
 * and a down button that slides that marker between a start point and an end point. The controller
 * gets the ten digit sprites and three lists that line up by column.
 */
using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 52: three number wheels (a tap shows the next number) to be set to 3, 7 and 5 taps; the buttons below slide a marker as a hint.</summary>
    public static class Level52
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController52>(52);
            // Digit sprites are added in order, so index n of l_numbersSprites holds the one built
            // from the name number plus n.
            for (int n = 0; n < 10; n++) r.level.l_numbersSprites.Add(Blank("number" + n));
            // Index i is the target for column i: the left wheel aims at 3, the middle at 7 and
            // the right at 5.
            int[] winNumbers = { 3, 7, 5 };
            var ups = new List<Level52UpButtonInfo>();
            var downs = new List<Level52DownButtonInfo>();
            var markers = new List<SpriteRenderer>();
            for (int i = 0; i < 3; i++)
            {
                // Columns are 1.5 apart, at x -1.5, 0 and 1.5 for i = 0, 1, 2; every object of a
                // column shares it.
                float x = -1.5f + 1.5f * i;
                var up = r.Obj("UpButton" + (i + 1), x, -0.5f).AddComponent<Level52UpButtonInfo>();
                up.info = new Level52UpButtonInfo.Info { m_levelController52 = r.level, m_spriteRenderer = up.GetComponent<SpriteRenderer>(), m_winNumber = winNumbers[i] };
                ups.Add(up);
                var marker = Obj("Marker" + (i + 1), null, x, -3.2f).AddComponent<SpriteRenderer>();
                markers.Add(marker);
                var down = r.Obj("DownButton" + (i + 1), x, -1.95f).AddComponent<Level52DownButtonInfo>();
                // The start point is created at the marker's own position (y -3.2) and the end
                // point 0.6 above it (y -2.6).
                down.info = new Level52DownButtonInfo.Info
                {
                    m_speedMove = 0.5f, m_marker = marker.transform,
                    m_startPos = Obj("MarkerStart" + (i + 1), null, x, -3.2f).transform, m_endPos = Obj("MarkerEnd" + (i + 1), null, x, -2.6f).transform
                };
                downs.Add(down);
            }
            // All three lists are filled in the same loop, so index i in each refers to the same
            // column.
            Set(r.level, "l_level52UpButtonInfo", ups);
            Set(r.level, "l_level52DownButtonInfo", downs);
            Set(r.level, "l_markers", markers);
        }
    }
}
