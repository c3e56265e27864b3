/*
 * Marks a tappable button in level 91 with a Condition and a Counter value and shows or hides its
 * sprite on request. LevelController91 matches taps against an expected sequence by these two
 * values.
 */
using DG.Tweening;
using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DraleRa
{
    public class Level91ButtonInfo : MonoBehaviour
    {
        public enum Condition
        {
            Wright, Wrong
        }

        public enum Counter
        {
            First,
            Second,
            Third,
            Fourth,
            Fifth,
            Six,
            Seven,
            Eight,
            Nine,
            Ten,
        }

        /// <summary>
        /// Compared, together with m_counter, against the expected button at the same position in
        /// the sequence.
        /// </summary>
        public Condition m_condition;
        public Counter m_counter;

        [SerializeField] SpriteRenderer m_ownSprite;
        [SerializeField] LevelController91 m_levelController;

        public void f_ShowSprite()
        {
            m_ownSprite.enabled = true;
        }

        public void f_CloseSprite()
        {
            m_ownSprite.enabled = false;
        }

      
    }
}
