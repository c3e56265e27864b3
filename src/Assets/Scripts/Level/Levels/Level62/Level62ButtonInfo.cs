/*
 * Holds a button's enum tag and its SpriteRenderer in a serialized Info struct, so both can be set
 * in the Inspector. Two methods show or hide that sprite.
 */
using System;
using UnityEngine;

namespace DraleRa
{
    public class Level62ButtonInfo : MonoBehaviour
    {
        public Info info;

        public enum CountEnum
        {
            A = 0,
            B = 1,
            C = 2,
            D = 3,
            E = 4
        }

        public void f_SpriteOff()
        {
            info.m_sprite.enabled = false;
        }

        public void f_SpriteOn()
        {
            info.m_sprite.enabled = true;
        }

        [Serializable]
        public struct Info
        {
            public CountEnum m_countEnum;
            public SpriteRenderer m_sprite;
        }        
    }
}
