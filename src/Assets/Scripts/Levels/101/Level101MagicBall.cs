/*
 * Makes the magic ball bob up and down forever. When tapped, it asks LevelController101 whether
 * the signs were pressed in the winning order. A win starts a looping glow pulse and finishes the
 * level, while a miss plays a sound and shakes the ball.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;

namespace DraleRa
{
    public class Level101MagicBall : MonoBehaviour
    {
        [SerializeField]
        private LevelController101 m_levelController;

        [SerializeField]
        private SpriteRenderer m_circleShine;

        private void Start()
        {
            // The coroutine is started by name, so StopCoroutine("EnumFlyBal") can end it.
            StartCoroutine("EnumFlyBal");

        }

        IEnumerator EnumFlyBal()
        {
            while (true)
            {
                transform.DOLocalMoveY(0f, 2f);

                // Waiting 2.2 s after a 2 s tween leaves a short pause at each end of the bob
                // between local Y 0 and -0.5.
                yield return new WaitForSeconds(2.2f);

                transform.DOLocalMoveY(-.5f, 2f);

                yield return new WaitForSeconds(2.2f);
                yield return null;
            }
        }

        public void f_CheckWin()
        {
            // LevelConditionToFinish is what updates b_isWin, so it has to run before the flag is
            // read below.
            m_levelController.LevelConditionToFinish();

            if (m_levelController.b_isWin)
            {
                StartCoroutine("EnumShowCircles");

                m_levelController.LevelFinish();
            }
            else
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(25);
                }
                transform.DOShakePosition(1f, 2f, 20, 0f);
            }
        }

        IEnumerator EnumShowCircles()
        {
            while (true)
            {
                m_circleShine.transform.DOScale(new Vector3(1f, 1f, 1f), 1f);

                yield return new WaitForSeconds(1f);

                m_circleShine.transform.DOScale(new Vector3(0f, 0f, 0f), 1f);

                yield return new WaitForSeconds(0.5f);
                yield return null;
            }
        }
    }
}
