/*
 * Loops a hand hint that fades in at a quest object's position, grabs, slides to an end marker and
 * releases, until the tutorial is ended. Start caches the renderer and the grab and release
 * sprites, then starts the coroutine; f_EndTutorial clears the shared flag, fades the hand out,
 * hides it and stops the coroutine by name.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa {
    public class TutorialLevel2 : ITutorialInterface {
        [SerializeField] private TutorialInfo m_tutorialInfo;
        [SerializeField] private Transform m_hand;
        [SerializeField] private Transform m_questShowObject;
        [SerializeField] private Transform m_endHandPos;

        private SpriteRenderer m_handSprRend;
        private Vector3 m_startHandPos;

        /// <summary>
        /// Read only at the top of each loop pass; f_EndTutorial also stops the coroutine, so the
        /// pass under way does not finish.
        /// </summary>
        private bool b_showObjects = true;

        private TutorialInfoSprites changedSpriteHandGrab;
        private TutorialInfoSprites changedSpriteHandUp;

        private void Start() {
            m_handSprRend = m_hand.GetComponent<SpriteRenderer>();
            // The hand is first moved onto the quest object, and that spot is saved as the point
            // each cycle resets to.
            m_hand.localPosition = m_questShowObject.localPosition;
            m_startHandPos = m_hand.localPosition;

            m_tutorialInfo.f_SetStartHandSprite();
            changedSpriteHandGrab = m_tutorialInfo.l_tutorialInfoSprites.Find(p => p.m_spriteInfo == TutorialInfoSprites.SpriteInfo.HandGrab);
            changedSpriteHandUp = m_tutorialInfo.l_tutorialInfoSprites.Find(p => p.m_spriteInfo == TutorialInfoSprites.SpriteInfo.HandUp);

            f_StartTutorial();
        }

        public override void f_EndTutorial() {
            b_showObjects = false;

            m_handSprRend.DOFade(0.0f, 0.4f).OnComplete(() => {
                m_hand.gameObject.SetActive(false);
            });

            StopCoroutine("EnumStartTutorial");
        }

        public override void f_StartTutorial() {
            // Stopping first means a repeat call restarts the sequence from its 1.2 s delay
            // instead of running two loops on one hand; the name must match the one given to
            // StartCoroutine.
            StopCoroutine("EnumStartTutorial");
            StartCoroutine("EnumStartTutorial");
        }

        private IEnumerator EnumStartTutorial() {
            yield return new WaitForSeconds(1.2f);

            m_handSprRend.sprite = changedSpriteHandGrab.m_sprite;

            // One pass takes about 3.7 s: 0.4 s fade-in, 0.4 s grab, 1.5 s move, 0.4 s release,
            // then 1.0 s covering the 0.3 s fade-out, plus one frame.
            while (b_showObjects) {
                m_hand.localPosition = m_startHandPos;
                m_handSprRend.DOFade(1.0f, 0.4f);
                yield return new WaitForSeconds(0.4f);

                m_handSprRend.sprite = changedSpriteHandGrab.m_sprite;
                yield return new WaitForSeconds(0.4f);

                m_hand.DOLocalMove(m_endHandPos.localPosition, 1.5f, false);
                yield return new WaitForSeconds(1.5f);

                m_handSprRend.sprite = changedSpriteHandUp.m_sprite;
                yield return new WaitForSeconds(0.4f);

                m_handSprRend.DOFade(0.0f, 0.3f);
                yield return new WaitForSeconds(1.0f);
                yield return null;
            }
        }
    }
}
