/*
 * Cycles a button through the sprite list held by its LevelController61, recording whether the
 * sprite shown matches its winning index, and separately flips the button horizontally and checks
 * the flip against a target sign.
 */
using System;
using UnityEngine;

namespace DraleRa
{
    public class Level61ButtonInfo : MonoBehaviour
    {
        public Info info;

        public void ChangeSprite()
        {
            // The win check uses m_counter before it advances, which is the index of the sprite
            // set on the next line.
            info.b_isWin = IsWin();
            info.m_spriteRenderer.sprite = info.m_levelController61.l_sprites[info.m_counter];
            info.m_counter++;
            // Wraps the counter; with four sprites it runs 0, 1, 2, 3, 0.
            if(info.m_counter >= info.m_levelController61.l_sprites.Count)
            {
                info.m_counter = 0;
            }
        }

        public void f_ChangeScale()
        {
            if (info.m_counter == 3)
            {
                // Negates x and forces y and z to 1 each time the counter is 3.
                transform.localScale = new Vector3(transform.localScale.x*-1f,1f,1f);
            }
            
            if (info.b_isNeedToCheckScale)
            {
                // m_counterForScale is an int compared with the float x scale, so only whole
                // values such as 1 or -1 can match.
                if(transform.localScale.x == info.m_counterForScale)
                {
                    info.b_isCurrentRotTrue = true;
                }
                else
                {
                    info.b_isCurrentRotTrue = false;
                }
            }
        }

        private bool IsWin()
        {
            if(info.b_isWinButton && info.m_counter == info.m_winCount)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        [Serializable]
        public struct Info
        {
            public SpriteRenderer m_spriteRenderer;
            public int m_counter;
            public int m_winCount;
            public int m_counterForScale;
            public bool b_isWin;
            public bool b_isWinButton;
            public bool b_isCurrentRotTrue;
            public bool b_isNeedToCheckScale;
            public LevelController61 m_levelController61;
        }
    }
}
