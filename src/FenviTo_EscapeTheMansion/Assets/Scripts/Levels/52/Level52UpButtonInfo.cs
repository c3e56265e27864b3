/*
 * Cycles this button's sprite through the controller's l_numbersSprites on each tap and flags the
 * button as winning when its counter lands on m_winNumber.
 */
namespace DraleRa
{
    #region

    using System;

    using UnityEngine;

    #endregion

    public class Level52UpButtonInfo : MonoBehaviour
    {
        [Serializable]
        public struct Info
        {
            public LevelController52 m_levelController52;

            public int m_count;

            public SpriteRenderer m_spriteRenderer;

            [HideInInspector]
            public bool b_isWin;

            public int m_winNumber;
        }

        public Info info;

        public void f_ChangePicture()
        {
            if (this.info.m_count >= this.info.m_levelController52.l_numbersSprites.Count)
            {
                this.info.m_count = 0;
            }

            this.info.m_spriteRenderer.sprite = this.info.m_levelController52.l_numbersSprites[this.info.m_count];

            this.info.m_count++;

            // The sprite at index m_count is shown before the counter increments, so with
            // m_winNumber 3 the button wins while showing index 2. After incrementing, m_count
            // runs from 1 to the sprite count, so a win number outside that range never wins.
            if (this.info.m_count == this.info.m_winNumber)
            {
                this.info.b_isWin = true;
            }
            else
            {
                this.info.b_isWin = false;
            }
        }
    }
}
