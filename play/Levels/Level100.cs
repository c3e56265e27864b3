using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 100: a river crossing. Big, Small1 and Small2 wait on the bottom bank; a tap puts one into the boat on its side
    /// (the boat holds the big one alone or the two small ones), a tap on the loaded boat takes it across and sets them ashore.
    /// All three on the top bank open the door.
    /// </summary>
    public static class Level100
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController100>(100);
            var buttons = Obj("Buttons").transform;
            var boat = r.Obj("Boat", 0f, -2.2f, "QuestObject", buttons).AddComponent<Level100BoatInfo>();
            boat.GetComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.6f);
            boat.m_currentBoatPos = Level100BoatInfo.CurrentBoatPos.Bottom;
            Set(boat, "m_topBoatPos", new Vector3(0f, -1.2f, 0f));
            Set(boat, "m_bottomBoatPos", new Vector3(0f, -2.2f, 0f));
            Set(boat, "m_buttonsParent", buttons);
            Set(boat, "m_ownCollider", boat.GetComponent<Collider2D>());
            Set(boat, "m_levelcontroller", r.level);
            var top = Places(buttons, "Top", -0.1f);
            var bottom = Places(buttons, "Bottom", -3.2f);
            boat.l_boatPositions = Places(boat.transform, "Boat", 0f);
            boat.l_boatPositions.ForEach(p => p.transform.localPosition += new Vector3(0f, 0.3f, 0f));
            Set(boat, "l_topPositionsCubes", top);
            Set(boat, "l_bottomPositionsCubes", bottom);
            Set(r.level, "l_topPositions", top);
            var off = new List<Collider2D> { boat.GetComponent<Collider2D>() };
            var fade = new List<SpriteRenderer>();
            for (int i = 0; i < 3; i++)
            {
                var place = bottom[i];
                var b = r.Obj(i == 0 ? "Big" : "Small" + i, 0f, 0f, "QuestObject", buttons).AddComponent<Level100ButtonInfo>();
                b.transform.localPosition = place.transform.localPosition;
                b.transform.localScale = Vector3.one * (i == 0 ? 0.9f : 0.6f);
                b.m_sizeInfo = place.m_posSizeInfo;
                b.m_ownCollider = b.GetComponent<Collider2D>();
                b.m_posInfo = place;
                b.m_currentSide = Level100BoatInfo.CurrentBoatPos.Bottom;
                place.b_isActive = true;
                Set(b, "m_boatParent", boat.transform);
                Set(b, "m_level100BoatInfo", boat);
                off.Add(b.m_ownCollider);
                fade.Add(b.GetComponent<SpriteRenderer>());
            }
            Set(r.level, "l_collidersOff", off);
            Set(r.level, "l_spritesOff", fade);
        }

        /// <summary>One place for the big one and two for the small ones, in a row at local height y.</summary>
        static List<Level100PositonsInfo> Places(Transform parent, string side, float y)
        {
            var list = new List<Level100PositonsInfo>();
            foreach (var (name, x) in new[] { ("Big", -1.2f), ("Small1", 0.4f), ("Small2", 1.4f) })
            {
                var place = Obj(side + name, parent).AddComponent<Level100PositonsInfo>();
                place.transform.localPosition = new Vector3(parent.name == "Boat" ? x / 2f : x, y, 0f);
                place.m_posSizeInfo = name == "Big" ? Level100PositonsInfo.SizeInfo.Big : Level100PositonsInfo.SizeInfo.Small;
                place.m_position = place.transform;
                list.Add(place);
            }
            return list;
        }
    }
}
