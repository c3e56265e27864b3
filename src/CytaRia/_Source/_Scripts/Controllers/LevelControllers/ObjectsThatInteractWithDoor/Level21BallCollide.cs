/*
 * Calls the assigned controller's LevelFinish on each collision with a Button-tagged object, so
 * repeated hits repeat it.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level21BallCollide : MonoBehaviour
    {
        public ILevelController levelController;

        private void OnCollisionEnter2D(Collision2D collision)
        {
            if(collision.transform.CompareTag("Button"))
            {
                levelController.LevelFinish();
            }

        }
    }
}
