/*
 * A button that turns a further 90 degrees on each tap, and lights up and counts as won only while
 * its tap count equals m_winCount.
 */
using UnityEngine;
using DG.Tweening;
using System.Collections;

namespace DraleRa
{
    public class Level68ButtonInfo : MonoBehaviour
    {
        public bool b_isWin;

        [SerializeField]
        SpriteRenderer m_light;
        [SerializeField]
        Collider2D m_collider;
        
        [SerializeField]
        int m_winCount;
        int m_tapCount;

        float t;
        float time = 0.2f;
        float changeF;
        int counter;

        public void f_RotateObject()
        {
            StartCoroutine("EnumRotateObject");
        }

        private IEnumerator EnumRotateObject()
        {
            f_TapCounter();

            // The collider stays off for 0.26 s, just past the 0.25 s tween, so taps cannot land
            // mid-rotation and start overlapping turns.
            m_collider.enabled = false;
            transform.DOLocalRotate(new Vector3(0, 0, transform.localEulerAngles.z -90),0.25f);
            yield return new WaitForSeconds(0.26f);
            m_collider.enabled = true;
        }

        void f_TapCounter()
        {
            m_tapCount++;
            if (m_tapCount == m_winCount)
            {
                m_light.enabled = true;
                b_isWin = true;
            }

            if(m_tapCount > m_winCount)
            {
                // Reset to 1, not 0, because the overshooting tap starts the next cycle: with
                // m_winCount 2, the third tap counts as the first again.
                m_tapCount = 1;
                m_light.enabled = false;
                b_isWin = false;
            }
        }
    }
}
