/*
 * Passes the ball's first button hit to the level controller, with a sound when a sound controller
 * exists; canCollide is a one-shot latch that button or floor contact clears.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class BallCollider : MonoBehaviour
    {
        public LevelController2 levelController;
        public bool canCollide;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (canCollide)
            {
                if (collision.transform.CompareTag("ButtonCollder"))
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(9);
                    }

                    levelController.BallCollideButton();
                    canCollide = false;
                }

                if (collision.transform.CompareTag("Floor"))
                {
                    // Touching the floor first also spends the latch, so a later button hit does
                    // nothing until canCollide is set true again.
                    canCollide = false;
                }
            }
        }
    }
}
