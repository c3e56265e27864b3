/*
 * Loops a hint that shows two objects together at four stations in turn, one at a count point and
 * one just under the matching button, fading them in and out at each, until the tutorial is ended.
 * Start caches both renderers and starts the coroutine; f_EndTutorial fades both out and hides
 * them, clears the shared flag and stops the coroutine by name. Unlike the hand hints, it uses no
 * TutorialInfo and swaps no sprites.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa {
    public class TutorialLevel4 : ITutorialInterface {
        /// <summary>
        /// Moved to each count point in turn.
        /// </summary>
        [SerializeField] private Transform m_smallObjTr;
        /// <summary>
        /// Moved just under each button in turn.
        /// </summary>
        [SerializeField] private Transform m_bigObjTr;
        [SerializeField] private Transform m_smallBtn;
        [SerializeField] private Transform m_bigBtn;
        [SerializeField] private Transform m_largeBtn;
        [SerializeField] private Transform m_largestBtn;

        [SerializeField] private Transform m_smallCountPoint;
        [SerializeField] private Transform m_bigCountPoint;
        [SerializeField] private Transform m_largeCountPoint;
        [SerializeField] private Transform m_largestCountPoint;

        /// <summary>
        /// Checked only at the top of each pass; stopping the coroutine in f_EndTutorial ends a
        /// pass early.
        /// </summary>
        private bool b_showObjects = true;

        private SpriteRenderer m_smallObjSprRend;
        private SpriteRenderer m_bigObjSprRend;

        private void Start() {
            m_smallObjSprRend = m_smallObjTr.GetComponent<SpriteRenderer>();
            m_bigObjSprRend = m_bigObjTr.GetComponent<SpriteRenderer>();

            f_StartTutorial();
        }

        public override void f_EndTutorial() {
            m_smallObjSprRend.DOFade(0.0f, 0.4f).OnComplete(() => {
                m_smallObjTr.gameObject.SetActive(false);
            });

            m_bigObjSprRend.DOFade(0.0f, 0.4f).OnComplete(() => {
                m_bigObjTr.gameObject.SetActive(false);
            });

            b_showObjects = false;
            StopCoroutine("EnumStartTutorial");
        }

        public override void f_StartTutorial() {
            StopCoroutine("EnumStartTutorial");
            StartCoroutine("EnumStartTutorial");
        }

        private IEnumerator EnumStartTutorial() {
            // Waits 1.4 s before the first showing.
            yield return new WaitForSeconds(1.4f);

            while (b_showObjects) {
                m_smallObjTr.localPosition = m_smallCountPoint.localPosition;
                // Placed 0.25 below the button's local position with z forced to 0, whatever the
                // button's own z.
                m_bigObjTr.localPosition = new Vector3(m_smallBtn.localPosition.x, m_smallBtn.localPosition.y - 0.25f, 0.0f);
                m_smallObjSprRend.DOFade(1.0f, 0.25f);
                m_bigObjSprRend.DOFade(1.0f, 0.25f);
                // Each station shows for 1.0 s: a 0.25 s fade-in, then 0.75 s fully visible.
                yield return new WaitForSeconds(1.0f);

                m_smallObjSprRend.DOFade(0.0f, 0.25f);
                m_bigObjSprRend.DOFade(0.0f, 0.25f);
                // The 0.45 s wait outlasts the 0.25 s fade-out, so from the second station on both
                // objects jump to the next spot while invisible; a full pass of four stations
                // takes 5.8 s plus a frame.
                yield return new WaitForSeconds(0.45f);

                m_smallObjTr.localPosition = m_bigCountPoint.localPosition;
                m_bigObjTr.localPosition = new Vector3(m_bigBtn.localPosition.x, m_bigBtn.localPosition.y - 0.25f, 0.0f);
                m_smallObjSprRend.DOFade(1.0f, 0.25f);
                m_bigObjSprRend.DOFade(1.0f, 0.25f);
                yield return new WaitForSeconds(1.0f);

                m_smallObjSprRend.DOFade(0.0f, 0.25f);
                m_bigObjSprRend.DOFade(0.0f, 0.25f);
                yield return new WaitForSeconds(0.45f);

                m_smallObjTr.localPosition = m_largeCountPoint.localPosition;
                m_bigObjTr.localPosition = new Vector3(m_largeBtn.localPosition.x, m_largeBtn.localPosition.y - 0.25f, 0.0f);
                m_smallObjSprRend.DOFade(1.0f, 0.25f);
                m_bigObjSprRend.DOFade(1.0f, 0.25f);
                yield return new WaitForSeconds(1.0f);

                m_smallObjSprRend.DOFade(0.0f, 0.25f);
                m_bigObjSprRend.DOFade(0.0f, 0.25f);
                yield return new WaitForSeconds(0.45f);

                // The last of the four stations, always visited in the order small, big, large,
                // largest.
                m_smallObjTr.localPosition = m_largestCountPoint.localPosition;
                m_bigObjTr.localPosition = new Vector3(m_largestBtn.localPosition.x, m_largestBtn.localPosition.y - 0.25f, 0.0f);
                m_smallObjSprRend.DOFade(1.0f, 0.25f);
                m_bigObjSprRend.DOFade(1.0f, 0.25f);
                yield return new WaitForSeconds(1.0f);

                m_smallObjSprRend.DOFade(0.0f, 0.25f);
                m_bigObjSprRend.DOFade(0.0f, 0.25f);
                yield return new WaitForSeconds(0.45f);
                yield return null;
            }
        }
    }
}
