/*
 * Toggles a sprite's visibility and a stored flag together, keeping both in the serialized Info
 * struct so the renderer can be assigned in the Inspector.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level51ButtonInfo : MonoBehaviour
    {
        [System.Serializable]
        public struct Info
        {
            public SpriteRenderer m_spriteRenderer;
            public bool b_isActive;
        }

        /// <summary>
        /// Flips b_isActive and sets the renderer's enabled to match the new value.
        /// </summary>
        public void f_SetInfo()
        {
            if(info.b_isActive)
            {
                info.b_isActive = false;
                info.m_spriteRenderer.enabled = false;
            }
            else
            {
                info.b_isActive = true;
                info.m_spriteRenderer.enabled = true;
            }
            
        }

        public Info info;
    }
}
