using System.Collections.Generic;
using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>
    /// Room 63: the big rock swiped left presses the button under it and lifts the grate in front of the lever;
    /// the lever opens the door. Swiped back right, the rock lets the grate down again.
    /// </summary>
    public static class Level63
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController63>(63);
            // The grate comes first, so that while it is down a tap there finds the grate, not the lever behind it.
            var grate = r.Obj("Grate", 1.6f, 1.75f, "Untagged");
            grate.transform.localScale = new Vector3(1f, 1.5f, 1f);
            var lever = r.Obj("Lever", 1.6f, 1.75f, "QuestDoor");
            lever.transform.localScale = new Vector3(0.6f, 0.6f, 1f);
            var rock = r.Obj("Rock", -0.35f, -1.5f, "SwipeObject");
            rock.transform.localScale = new Vector3(1.2f, 1.2f, 1f);
            r.touch.swipeObj = true;
            var big = rock.AddComponent<Level63BigRock>();
            Set(big, "m_buttonUnderRock", Obj("ButtonUnderRock", null, -0.35f, -1.55f).transform);
            Set(big, "m_secretDoor", grate.transform);
            Set(big, "m_secretDoorCollider", grate.GetComponent<Collider2D>());
            Set(r.level, "l_collidersOff", new List<Collider2D> { lever.GetComponent<Collider2D>(), rock.GetComponent<Collider2D>() });
        }
    }
}
