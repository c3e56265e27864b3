/*
 * On each tap, shows a random sprite from the controller's pool that differs from the previous
 * one, and counts the tap; the button is won only while the count equals m_tapCount.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level67ButtonInfo : MonoBehaviour {

        public bool b_isWin;
        [SerializeField]
        int m_tapCount;
        
        [SerializeField]
        SpriteRenderer m_spriteRenderer;
        [SerializeField]
        LevelController67 m_levelController67;

        int m_currentSpriteIndex;
        int m_lastSpriteIndex;
        int m_counter;

        public void f_SetRandomColor()
        {
            m_currentSpriteIndex = Random.Range(0, m_levelController67.l_sprites.Count);

            // Picks again until the index differs from the previous pick; since m_lastSpriteIndex
            // starts at 0, the first tap also avoids index 0.
            while (m_lastSpriteIndex == m_currentSpriteIndex)
            {
                m_currentSpriteIndex = Random.Range(0, m_levelController67.l_sprites.Count);
            }

            m_spriteRenderer.sprite = m_levelController67.l_sprites[m_currentSpriteIndex];

            m_counter++;

            if (m_counter == m_tapCount)
                b_isWin = true;

            // With m_tapCount 3, the third tap wins; a fourth flashes the button black then white
            // and resets the count, so the next tap counts as one.
            if(m_counter > m_tapCount)
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(25);
                }
                m_spriteRenderer.DOColor(Color.black, 0.8f)
                    .OnComplete(() => { m_spriteRenderer.DOColor(Color.white, 0.8f); });
                m_counter = 0;
                b_isWin = false;
            }
            m_lastSpriteIndex = m_currentSpriteIndex;
        }
    }
}
