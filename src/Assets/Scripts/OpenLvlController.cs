/*
 * Slides two panels between their open and closed local positions. When opening, it also sends two
 * ghost transforms along Catmull-Rom paths. OpenLvlAnim restarts the coroutine by name, so a
 * repeated call replaces the pending delay instead of adding a second one. After 0.5 seconds, the
 * panels open over 1 second and the ghosts travel for 1.7 seconds. Unity's OnLevelWasLoaded
 * callback triggers the opening after each scene load.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class OpenLvlController : MonoBehaviour
    {
        [SerializeField] Transform m_leftImageTr;
        [SerializeField] Transform m_rightImageTr;

        [SerializeField] Vector3 m_openPosLeft;
        [SerializeField] Vector3 m_openPosRight;

        [SerializeField] Vector3 m_closePosLeft;
        [SerializeField] Vector3 m_closePosRight;

        [SerializeField] Transform m_leftGhoust;
        [SerializeField] Transform m_rightGhoust;

        [SerializeField] Vector3[] m_pathLeftGhoust;
        [SerializeField] Vector3[] m_pathRightGhoust;

        public void OpenLvlAnim()
        {
            // Stopping the coroutine cancels only a pending wait. Tweens that have already started
            // keep running.
            StopCoroutine("EnumOpenLvlAnim");
            StartCoroutine("EnumOpenLvlAnim");
        }

        IEnumerator EnumOpenLvlAnim()
        {

            yield return new WaitForSeconds(0.5f);

            m_leftImageTr.DOLocalMove(m_openPosLeft, 1f);
            m_rightImageTr.DOLocalMove(m_openPosRight, 1f);
            m_leftGhoust.DOLocalPath(m_pathLeftGhoust, 1.7f, PathType.CatmullRom, PathMode.Full3D);
            m_rightGhoust.DOLocalPath(m_pathRightGhoust, 1.7f, PathType.CatmullRom, PathMode.Full3D);

        }

        public void CloseLvlAnim()
        {
            // Closing takes 0.95 seconds and leaves the ghosts where they are.
            m_leftImageTr.DOLocalMove(m_closePosLeft, 0.95f);
            m_rightImageTr.DOLocalMove(m_closePosRight, 0.95f);
        }

        void OnLevelWasLoaded(int level)
        {

            OpenLvlAnim();
        }
    }
}
