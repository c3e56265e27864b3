/*
 * Counts this object into LevelController when it leaves a Floor-tagged trigger, and plays a sound
 * when it hits a Player-tagged object.
 */
using UnityEngine;

namespace DraleRa
{
    public class QuestItemObj : MonoBehaviour
    {
        public LevelController levelController;

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Floor"))
            {
                // Every exit adds one, so leaving a floor again counts again.
                levelController.currentNumOfBalls++;
            }
        }

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.transform.CompareTag("Player") && SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(9);
            }
        }
    }
}
