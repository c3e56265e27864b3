using DraleRa;
using UnityEngine;
using static Play.Scene;

namespace Play.Levels
{
    /// <summary>Room 80: a stone blocks the door; turning the phone face down drops it, and a tap on the door then opens it.</summary>
    public static class Level80
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController80>(80);
            var stone = r.Obj("Stone", 0f, 1.8f, "QuestDoor");
            stone.transform.localScale = r.door.transform.localScale;
            var lockCollider = stone.GetComponent<BoxCollider2D>();
            lockCollider.enabled = false;
            Set(r.level, "m_doorQuestCollider", lockCollider);
            Set(r.level, "m_stoneOnDoorSprRend", stone.GetComponent<SpriteRenderer>());
        }
    }
}
