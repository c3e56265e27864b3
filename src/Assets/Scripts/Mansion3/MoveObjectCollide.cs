/*
 * When the player's collider enters this trigger, the game is marked lost, the player and the
 * quest object stop, and the lose sound plays. After 1.5 seconds the level restarts, and repeated
 * contacts are ignored while a restart is pending.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class MoveObjectCollide : MonoBehaviour
    {
        public SafeCrackerController safeCrackerController;
        bool b_isRestart;

        [SerializeField] GameController c_gameController;

        void OnTriggerEnter2D(Collider2D collision)
        {
            if (collision.CompareTag("Player") && !b_isRestart)
            {
                StartCoroutine(EnumRestart(collision));
            }
        }

        IEnumerator EnumRestart(Collider2D collision)
        {
            if (c_gameController != null)
            {
                c_gameController.b_isLose = true;
            }

            // This is set before the wait, so trigger entries during the 1.5 s delay start no
            // second restart.
            b_isRestart = true;
            safeCrackerController.canMove = false;
            collision.gameObject.GetComponentInParent<MoveObjectControll>().StopMove();
            safeCrackerController.StopQuestObject();
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }

            yield return new WaitForSeconds(1.5f);
            b_isRestart = false;
            safeCrackerController.RestartLevel();
        }
    }
}
