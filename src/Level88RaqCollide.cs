/*
 * Fades this sprite while an InventoryItem-tagged collider stays in its trigger, lowering alpha by
 * a quarter per second of contact through DOTween. Once alpha drops below 0.25, it adds one to
 * LevelController88.m_winCount and asks that controller to check the finish.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class Level88RaqCollide : MonoBehaviour
    {
        [SerializeField] SpriteRenderer m_ownSpriteRend;
        [SerializeField] LevelController88 m_levelController;
        private bool b_oneTime = true;
        private float m_alpha = 1;

        private void OnTriggerStay2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("InventoryItem"))
            {
                m_alpha -= Time.deltaTime*0.25f;
                if (m_alpha > 0)
                {
                    m_ownSpriteRend.DOFade(m_alpha, 0.1f);
                }

                // This happens once per instance, after a little more than three seconds of total
                // contact starting from alpha 1.
                if (m_alpha < 0.25f)
                {
                    if (b_oneTime == true)
                    {
                        b_oneTime = false;
                        m_levelController.m_winCount++;
                        m_levelController.LevelConditionToFinish();
                    }
                }
            }
        }
    }
}
