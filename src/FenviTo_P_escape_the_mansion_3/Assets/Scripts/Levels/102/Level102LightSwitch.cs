/*
 * Toggles a level 102 light switch. Each call flips b_isActive and shows or hides both the
 * switch's own sprite and the light sprite together; since b_isActive starts false, the first call
 * turns both on.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level102LightSwitch : MonoBehaviour
    {
        [SerializeField]
        private SpriteRenderer m_ownSpriteRend;

        [SerializeField]
        private SpriteRenderer m_lightF;

        private bool b_isActive;

        public void f_Switch()
        {
            if (b_isActive)
            {
                b_isActive = false;
                m_ownSpriteRend.enabled = false;
                m_lightF.enabled = false;
            }
            else
            {
                b_isActive = true;
                m_ownSpriteRend.enabled = true;
                m_lightF.enabled = true;
            }
        }
    }

}
