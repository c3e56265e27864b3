/*
 * Holds inspector-set data for one level-53 button: a background renderer, a counter and two
 * flags.
 */
namespace DraleRa
{
    using UnityEngine;

    public class Level53ButtonInfo : MonoBehaviour
    {
        public SpriteRenderer m_spriteBack;

        public int count;

        public bool isWinButton;

        [HideInInspector]
        public bool canWin;
    }
}
