/*
 * Lets LevelController20 release its next body once the attached object lands on a Floor-tagged
 * collider. It plays a sound first.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level20CollideObj : MonoBehaviour
    {
        public LevelController20 levelController;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if(collision.transform.CompareTag("Floor"))
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(9);
                }
                levelController.moveDevice = true;
            }
        }

    }
}
