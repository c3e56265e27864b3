/*
 * Reports a thrown object's contacts back to LevelController2. While canCollide is set, hitting
 * ButtonCollder runs LevelImplementation, and hitting Floor clears the controller's touch flag.
 * Either hit clears canCollide, so only the first one counts. Entering a CanOpenDoor trigger sets
 * canOpenDoor, and leaving it clears the flag only while CalculateExitCollision is true.
 */
using UnityEngine;

namespace DraleRa
{
    public class CannonCollider : MonoBehaviour
    {
        public LevelController2 levelController;
        public bool canCollide;
        public bool CalculateExitCollision = true;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            // Nothing here sets canCollide back to true, so other code must arm it before each
            // throw.
            if (canCollide)
            {
                if (collision.transform.CompareTag("ButtonCollder"))
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(9);
                    }
                    levelController.LevelImplementation();
                    canCollide = false;
                }
                if (collision.transform.CompareTag("Floor"))
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(9);
                    }
                    canCollide = false;
                    levelController.isTouchObject = false;
                    // Landing re-enables the exit check, so leaving the CanOpenDoor zone
                    // afterwards clears canOpenDoor again.
                    CalculateExitCollision = true;
                }
            }
        }

        private void OnTriggerExit2D(Collider2D other)
        {
            if (other.transform.CompareTag("CanOpenDoor"))
            {
                if (CalculateExitCollision == true)
                {
                    levelController.canOpenDoor = false;
                }
            }
        }

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("CanOpenDoor"))
            {
                levelController.canOpenDoor = true;
            }
        }

    }
}
