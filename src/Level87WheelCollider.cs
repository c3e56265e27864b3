/*
 * Sets LevelController87.b_isWheelCollideRope to true while a collider tagged Player is inside
 * this object's trigger, and back to false when that collider leaves.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level87WheelCollider : MonoBehaviour
    {
        [SerializeField] LevelController87 m_levelController;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player"))
            {
                m_levelController.b_isWheelCollideRope = true;
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player"))
            {
                m_levelController.b_isWheelCollideRope = false;
            }
        }
    }
}
