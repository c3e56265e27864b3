/*
 * Shows a tutorial hint: after a short delay a hand sprite fades in, switches to its hand-down
 * image, and a target object then swings back and forth until the tutorial ends. Start caches the
 * sprites and launches the coroutine through f_StartTutorial, while f_EndTutorial clears the loop
 * flag, fades the hand out and stops the coroutine.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa {
    public class TutorialLevel1 : ITutorialInterface {
        [SerializeField] private TutorialInfo m_tutorialInfo;
        [SerializeField] private Transform m_hand;
        [SerializeField] private Transform m_questShowObject;
        private SpriteRenderer m_handSprRend;
        private bool b_canRotate = true;
        private TutorialInfoSprites changedSpriteHandDown;

        private void Start() {
            m_handSprRend = m_hand.GetComponent<SpriteRenderer>();

            m_tutorialInfo.f_SetStartHandSprite();
            // The hand-down entry is looked up once here and reused by the coroutine, so the info
            // list needs an entry tagged HandDown.
            changedSpriteHandDown = m_tutorialInfo.l_tutorialInfoSprites.Find(p => p.m_spriteInfo == TutorialInfoSprites.SpriteInfo.HandDown);

            f_StartTutorial();
        }

        public override void f_EndTutorial() {
            b_canRotate = false;

            m_handSprRend.DOFade(0.0f, 0.4f).OnComplete(() => {
                m_hand.gameObject.SetActive(false);
            });

            // Stopping by name matches the coroutine only because f_StartTutorial starts it by the
            // same string.
            StopCoroutine("EnumStartTutorial");
        }

        public override void f_StartTutorial() {
            // Stopping first keeps repeated calls from running two swing loops at once.
            StopCoroutine("EnumStartTutorial");
            StartCoroutine("EnumStartTutorial");
        }

        private IEnumerator EnumStartTutorial() {
            yield return new WaitForSeconds(1.2f);

            m_handSprRend.DOFade(1.0f, 0.5f);
            yield return new WaitForSeconds(0.5f);

            m_handSprRend.sprite = changedSpriteHandDown.m_sprite;
            yield return new WaitForSeconds(0.3f);

            while(b_canRotate) {
                // Each cycle adds -180 degrees over 3.5 seconds, then +180 over 3.5 seconds,
                // returning to the start angle; the 7-second wait spans exactly one cycle.
                m_questShowObject.DOLocalRotate(new Vector3(0.0f, 0.0f, -180.0f), 3.5f, RotateMode.LocalAxisAdd).OnComplete(() => {
                    m_questShowObject.DOLocalRotate(new Vector3(0.0f, 0.0f, 180.0f), 3.5f, RotateMode.LocalAxisAdd);
                });
                yield return new WaitForSeconds(7.0f);
            }
        }
    }
}
