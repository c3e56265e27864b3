/*
 * Loops a hand that fades in once and then rocks back and forth about its z axis until the
 * tutorial is ended; f_EndTutorial clears the shared flag, fades the hand out, hides it and stops
 * the coroutine by name.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa {
    public class TutorialLevel5 : ITutorialInterface {
        [SerializeField] private TutorialInfo m_tutorialInfo;
        [SerializeField] private Transform m_hand;

        private SpriteRenderer m_handSprRend;

        private bool b_showObjects = true;

        private void Start() {
            m_handSprRend = m_hand.GetComponent<SpriteRenderer>();

            m_tutorialInfo.f_SetStartHandSprite();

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
            StopCoroutine("EnumStartTutorial");
            StartCoroutine("EnumStartTutorial");
        }

        private IEnumerator EnumStartTutorial() {
            yield return new WaitForSeconds(1.2f);

            m_handSprRend.DOFade(1.0f, 0.5f);
            while (b_showObjects) {
                // Rotations go to absolute angles, so the hand swings between -30 and 30 degrees;
                // each half takes 0.25 s and a full swing 0.5 s plus a frame.
                m_hand.DOLocalRotate(new Vector3(0.0f, 0.0f, -30.0f), 0.25f);
                yield return new WaitForSeconds(0.25f);

                m_hand.DOLocalRotate(new Vector3(0.0f, 0.0f, 30.0f), 0.25f);
                yield return new WaitForSeconds(0.25f);
                yield return null;
            }
        }
    }
}
