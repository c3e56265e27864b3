/*
 * Moves one object back and forth along the X axis, using DOTween tweens run from a looping
 * coroutine. StartMove starts the loop. StopMove clears canMoveBool, stops the coroutine and kills
 * the tweens on objectToMove. The loop stays stopped until canMoveBool is set true again and
 * StartMove is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class MoveObjectControll : MonoBehaviour
    {
        [SerializeField, Tooltip("Скорость движения объекта")] float speedMove = 4f;
        [SerializeField, Tooltip("Трансформ текущего объекта")] Transform objectToMove;
        [HideInInspector, Tooltip("Прошел ли игрок удачно данный двигающийся объект")] public bool isFinish;
        [Tooltip("Time before restart tween")] public float timeBeforeRestart;
        [Tooltip("Первое движение объекта к точке")] public float moveTo;
        [Tooltip("Последующее движение объекта к следующей точке")] public float moveFrom;
        [HideInInspector] public bool canMoveBool = true;

        DG.Tweening.Tween myTween;

        public void StartMove()
        {
            // Starting the coroutine by its string name is what allows StopMove to stop it with
            // StopCoroutine by the same name.
            StartCoroutine("EnumStartMove");
        }

        public void StopMove()
        {
            canMoveBool = false;
            StopCoroutine("EnumStartMove");
            DG.Tweening.DOTween.Kill(objectToMove);
        }

        IEnumerator EnumStartMove()
        {
            while (canMoveBool)
            {
                // DOMoveX takes a duration as its second argument, so each leg lasts speedMove
                // seconds. If timeBeforeRestart is shorter than that, the next leg starts while
                // this one is still running.
                myTween = objectToMove.DOMoveX(moveTo, speedMove);
                yield return new WaitForSeconds(timeBeforeRestart);
                myTween = objectToMove.DOMoveX(moveFrom, speedMove);
                yield return new WaitForSeconds(timeBeforeRestart);
                yield return null;
            }
        }
    }
}
