/*
 * Moves a marker to an end point and back with DOTween when f_MoveMarker is called, and ignores
 * further calls while a trip is running. m_speedMove is used as the duration of each leg in
 * seconds, both for the tween and for the coroutine's wait, so each wait covers one leg.
 */
namespace DraleRa
{
    #region

    using DG.Tweening;

    using System;
    using System.Collections;

    using UnityEngine;

    #endregion

    public class Level52DownButtonInfo : MonoBehaviour
    {
        [Serializable]
        public struct Info
        {
            public float m_speedMove;

            public Transform m_marker;

            public Transform m_startPos;

            public Transform m_endPos;
        }

        public Info info;

        private bool b_isMoving;

        public void f_MoveMarker()
        {
            if (!this.b_isMoving)
            {
                this.b_isMoving = true;
                this.StopCoroutine("EnumMoveMarker");
                this.StartCoroutine("EnumMoveMarker");
            }
        }

        private IEnumerator EnumMoveMarker()
        {
            this.info.m_marker.DOMove(this.info.m_endPos.position, this.info.m_speedMove);

            yield return new WaitForSeconds(this.info.m_speedMove);

            this.info.m_marker.DOMove(this.info.m_startPos.position, this.info.m_speedMove);

            // The busy flag clears 0.1 s before the return leg ends, so with m_speedMove 1 a new
            // press is accepted at 1.9 s.
            yield return new WaitForSeconds(this.info.m_speedMove - 0.1f);

            this.b_isMoving = false;
        }
    }
}
