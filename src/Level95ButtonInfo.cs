/*
 * A button whose tap, routed through LevelController95, turns a linked circle linearly to
 * m_rotationCount over 2.3 seconds. Only when that turn completes does the button add itself to
 * the controller's l_tappedBtns and ask the controller to evaluate the sequence. Returning the
 * circle to zero kills the forward tween, so a cancelled press is never recorded. The collider
 * switches let the controller block every button while one is turning.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level95ButtonInfo : MonoBehaviour
    {
        public enum InfoColors { Blue, LightBlue, Red, Green, Orange, Yellow }

        public InfoColors m_infoColors;

        [SerializeField]
        private Transform m_wheigherCircle;
        [SerializeField]
        private Vector3 m_rotationCount;
        [SerializeField]
        private LevelController95 m_levelController;
        [SerializeField]
        private Collider2D m_ownCollider;

        private Tween m_tweenStart;
        private Tween m_tweenEnd;

        public void f_RotateCircle()
        {
            // Killing the return tween first stops two tweens from driving the same rotation at
            // once.
            if (m_tweenEnd != null)
            {
                m_tweenEnd.Kill();
            }
            m_tweenStart = m_wheigherCircle.DOLocalRotate(m_rotationCount, 2.3f)
                .SetEase(Ease.Linear).OnComplete(() =>
                {
                    m_levelController.l_tappedBtns.Add(this);
                    m_levelController.LevelImplementation();
                });
        }

        public void f_RotateToStart()
        {
            if(m_tweenStart != null)
            {
                m_tweenStart.Kill();
            }
            m_tweenEnd = m_wheigherCircle.DOLocalRotate(new Vector3(0, 0, 0), 0.8f).SetEase(Ease.Linear);
        }

        public void f_TurnOnOwnCollider()
        {
            m_ownCollider.enabled = true;
        }

        public void f_TurnOffOwnCollider()
        {
            m_ownCollider.enabled = false;
        }
    }
}
