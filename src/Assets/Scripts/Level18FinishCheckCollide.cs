/*
 * Mirrors whether a Finish-tagged trigger overlaps this object into objCollide.isActive, setting
 * it on enter and clearing it on exit; only on enter is the level controller asked to check its
 * finish condition.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level18FinishCheckCollide : MonoBehaviour
    {
        public Level18ObjectCollide objCollide;
        public ILevelController lvlController;

        private void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Finish"))
            {
                objCollide.isActive = true;
                lvlController.LevelConditionToFinish();
            }
        }

        private void OnTriggerExit2D(Collider2D collision)
        {
            if (collision.transform.CompareTag("Finish"))
            {
                objCollide.isActive = false;
            }
        }
    }
}
