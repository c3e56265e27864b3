/*
 * Turns a button 15 degrees per tap with a DOTween rotation, then records whether the resulting
 * angle equals a target angle and asks LevelController93 to check the level.
 */
using DG.Tweening;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace DraleRa
{
    public class Level93BtnInfo : MonoBehaviour
    {
        [HideInInspector]
        public bool b_isWin;

        [SerializeField] float m_winDegrees;

        [SerializeField] Collider2D m_ownCollider;
        [SerializeField] LevelController93 m_levelController93;

        /// <summary>
        /// Blocks new taps until the running rotation coroutine has finished.
        /// </summary>
        bool b_isRotating = false;
        public void f_RotateButton()
        {
            if(b_isRotating == false)
            StartCoroutine("EnumRotateButton");
        }

        float m_currentRotZ = 0;

        IEnumerator EnumRotateButton()
        {
            b_isRotating = true;

            transform.DOLocalRotate(new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, transform.localEulerAngles.z - 15), 0.15f);

            // Waits slightly longer than the 0.15 s tween so that the angle is read after the
            // tween settles.
            yield return new WaitForSeconds(0.17f);

            // localEulerAngles.z lies in 0–360, so m_winDegrees must be in that range too. From 0,
            // one tap reads 345.
            m_currentRotZ = Mathf.Round(transform.localEulerAngles.z);

            if(m_currentRotZ == m_winDegrees)
            {
                b_isWin = true;
            }
            else
            {
                b_isWin = false;
            }


            m_levelController93.LevelConditionToFinish();

            b_isRotating = false;
        }
    }
}
