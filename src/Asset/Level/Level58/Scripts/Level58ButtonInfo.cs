/*
 * Shows a button as pressed or released, chosen by b_isMoveButton: either it slides down to local
 * y -1.75 and back to -1.55 over 0.2 s, or its sprite is shown and hidden.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class Level58ButtonInfo : MonoBehaviour
    {
        /// <summary>
        /// Which of the four directions this button stands for.
        /// </summary>
        public Buttons m_buttonInfo;

        [SerializeField]
        private SpriteRenderer m_spriteRenderer;

        [SerializeField]
        private bool b_isMoveButton;

        public void f_PushButton()
        {
            if (b_isMoveButton)
            {
                transform.DOLocalMoveY(-1.75f, 0.2f);
            }
            else
            {
                m_spriteRenderer.enabled = true;
            }
        }

        public void f_UnPushButton()
        {
            if (b_isMoveButton)
            {
                transform.DOLocalMoveY(-1.55f, 0.2f);
            }
            else
            { 
                 m_spriteRenderer.enabled = false;
            }
        }

        public enum Buttons
        {
            Left,
            Up,
            Right,
            Down
        }
    }
}
