/*
 * Runs a minigame built on a list of obstacles. Setup activates the first countOfMovingObjects
 * obstacles and starts their motion. Each MoveQuestObject call then drops obj by 0.96 units, stops
 * the next obstacle in top-to-bottom order and schedules a win check. canMove serves two purposes:
 * it blocks extra presses while the drop tween runs, and it locks input once the game ends. The
 * two lists are indexed in parallel, so each needs at least countOfMovingObjects entries.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class SafeCrackerController : MonoBehaviour
    {
        [SerializeField, Tooltip("Кол-во двигающихся объектов(Сложность)")] int countOfMovingObjects;

        [SerializeField, Tooltip("Все двигающиеся объекты(сверху - вниз)")]
        List<Transform> movingObjectsList = new List<Transform>();

        [SerializeField, Tooltip("Все двигающиеся объекты(сверху - вниз)")]
        List<MoveObjectControll> moveObjectContollList = new List<MoveObjectControll>();

        [SerializeField, Tooltip("For QuestMoveObjectParent")] Transform obj;
        [SerializeField, Tooltip("For QuestMoveObjectChild animator")] Animator objAnimator;
        [SerializeField, Tooltip("For LevelControllerGame")] ILevelController levelController;
        [SerializeField, Tooltip("For ClickCollider")] Collider2D colliderOff;

        public bool canMove;
        int currentMove;

        void Start()
        {
        }

        public void Setup()
        {
            for (int i = 0; i < countOfMovingObjects; i++)
            {
                movingObjectsList[i].gameObject.SetActive(true);
                moveObjectContollList[i].StartMove();
            }

            // Resetting the counter makes the next press stop the topmost obstacle first.
            currentMove = 0;
            canMove = true;
        }

        public void MoveQuestObject()
        {
            if (canMove)
            {
                canMove = false;
                // The tween's OnComplete sets canMove back to true after 0.03 seconds, which
                // re-enables input.
                obj.DOMoveY(obj.position.y - 0.96f, 0.03f).OnComplete(() => { canMove = true; });
                moveObjectContollList[currentMove].StopMove();
                currentMove++;
                // The 0.05 second delay is longer than the 0.03 second drop, so canMove is
                // normally true again by the time CheckWin runs. For example, with 3 obstacles the
                // third press brings currentMove to 3 and finishes the level.
                Invoke("CheckWin", 0.05f);
            }
        }

        public void StopQuestObject()
        {
            DG.Tweening.DOTween.Kill(obj);
            objAnimator.SetTrigger("StopMove");
        }

        void CheckWin()
        {
            if (canMove && (currentMove == countOfMovingObjects))
            {

                for (int i = 0; i < countOfMovingObjects; i++)
                {
                    moveObjectContollList[i].StopMove();
                    movingObjectsList[i].gameObject.SetActive(false);
                }
                // Disabling the collider stops further clicks from reaching the game once it is
                // won.
                colliderOff.enabled = false;

                print("Finish");
                canMove = false;
                levelController.LevelFinish();

            }
        }

        public void RestartLevel()
        {
            // The reload on a loss waits 0.8 seconds before running.
            Invoke("InvokeRestartLevel", 0.8f);
        }

        void InvokeRestartLevel()
        {
            levelController.ReloadLevelIfLose();
        }

        /// <summary>
        /// Performs the same teardown as a win, but does not report LevelFinish.
        /// </summary>
        public void TurnOffAllQuestObjs()
        {
            for (int i = 0; i < countOfMovingObjects; i++)
            {
                moveObjectContollList[i].StopMove();
                movingObjectsList[i].gameObject.SetActive(false);
            }
            colliderOff.enabled = false;

            canMove = false;
        }
    }
}
