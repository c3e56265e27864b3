/*
 * Holds the tutorial hand's renderer and its sprites, each tagged with a pose;
 * f_SetStartHandSprite shows the sprite tagged HandUp.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    /// <summary>
    /// Спрайты руки обучения
    /// </summary>
    public class TutorialInfo : MonoBehaviour
    {
        public SpriteRenderer m_hand;
        public List<TutorialInfoSprites> l_tutorialInfoSprites = new List<TutorialInfoSprites>();

        public void f_SetStartHandSprite()
        {
            // The list needs an entry tagged HandUp: Find gives null without one and reading
            // m_sprite then throws. With several such entries, the first one is used.
            m_hand.sprite = l_tutorialInfoSprites.Find(p => p.m_spriteInfo == TutorialInfoSprites.SpriteInfo.HandUp).m_sprite;
        }
    }

    [System.Serializable]
    public class TutorialInfoSprites
    {
        public enum SpriteInfo
        {
            HandDown,
            HandGrab,
            HandUp
        }

        public SpriteInfo m_spriteInfo;
        public Sprite m_sprite;
    }
}
