/*
 * Represents one sign button of level 101. Setting IsActive to true fades the sign in, disables
 * its collider and appends it to the controller's l_tapedList. Setting it to false hides the sign
 * at once, re-enables tapping and removes it from that list. As a result, the list holds the
 * activated signs in the order they were activated.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class Level101ButtonsInfo : MonoBehaviour
    {
        public enum NumberCountEnum
        {
            First ,
            Second,
            Third,
            Fourth,
            Fifth,
            Six,
            Seven,
            Eight,
            Nine,
            Ten,
            Eleven,
            Twelve

        };

        [SerializeField]
        private SpriteRenderer m_ownSprite;
        [SerializeField]
        private Collider2D m_ownCollider;

        /// <summary>
        /// LevelController101 compares this value, position by position, against its winning list.
        /// </summary>
        public NumberCountEnum m_counterInfo;

        [SerializeField]
        private LevelController101 m_levelController;

        private bool b_isActive;

        public bool IsActive
        {
            get {return b_isActive; }
            // The side effects run on every assignment, even when the value does not change.
            set
            {
                b_isActive = value;
                if (b_isActive)
                {
                    f_SetActive();
                }
                else
                {
                    f_SetDefault();
                }
            }
        }

        private void f_SetActive()
        {
            m_ownSprite.DOFade(1f, 1f);
            // With its collider off, the sign can't be tapped again, so taps can't add it to
            // l_tapedList twice.
            m_ownCollider.enabled = false;
            m_levelController.l_tapedList.Add(this);

        }
        private void f_SetDefault()
        {
            m_ownSprite.DOFade(0f, 0f);
            m_ownCollider.enabled = true;
            m_levelController.l_tapedList.Remove(this);
        }

    }
}
