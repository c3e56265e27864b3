/*
 * Marks a trigger zone as occupied while an object tagged Player overlaps it, for
 * LevelController25 to read when the button is pressed.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level25CheckCenter : MonoBehaviour
    {
        public bool centerIsActiveBool;
        public ILevelController levelController;
        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player"))
            {
                centerIsActiveBool = true;
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Player"))
            {
                // Leaving the zone clears the flag, so a press made just after the object exits
                // counts as a failure.
                centerIsActiveBool = false;
            }
        }
    }
}
