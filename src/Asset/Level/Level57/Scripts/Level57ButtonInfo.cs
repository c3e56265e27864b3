/*
 * Holds the data for one button (its sprite, whether it is the winning button, and its counter
 * position) and lets callers show or hide that button's sprite.
 */
using System;
using UnityEngine;

namespace DraleRa
{
    public class Level57ButtonInfo : MonoBehaviour
    {
        public Info info;

        public void f_SpriteOff()
        {
            info.m_buttonSprite.enabled = false;
        }

        public void f_SpriteOn()
        {
            
            info.m_buttonSprite.enabled = true;
        }

        [Serializable]
        public struct Info
        {
            public SpriteRenderer m_buttonSprite;
            public bool b_winButton;
            public Counter counter;
        }

        public enum Counter
        {
            First,
            Second,
            Third
        }
    }
}
