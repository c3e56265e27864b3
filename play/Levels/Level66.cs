using DraleRa;
using UnityEngine;

namespace Play.Levels
{
    /// <summary>Room 66: the phone lying still and flat for four seconds blows the door open; any movement starts the count again.</summary>
    public static class Level66
    {
        public static void Build()
        {
            var r = Frame.Build<LevelController66>(66);
            var blow = Scene.Add<SpriteRenderer>("AfterBlow");
            blow.enabled = false;
            Scene.Set(r.level, "m_spriteAfterBlow", blow);
        }
    }
}
