/*
 * Loops a hand hint that slides in, taps, traces three stored curves with the hand pressed between
 * them and slides off, until the tutorial is ended. Start caches the renderer, the start position
 * and the pressed and raised sprites, then starts the coroutine; f_EndTutorial clears the shared
 * flag, fades the hand out, hides it and stops the coroutine by name.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa {

    /// <summary>
    /// One inspector-editable list of local-space points, passed whole to DOLocalPath as a single
    /// curve.
    /// </summary>
    [System.Serializable]
    public class PathInfo {
        public Vector3[] path;
    }

    public class TutorialLevel3 : ITutorialInterface{
        [SerializeField] private TutorialInfo m_tutorialInfo;
        /// <summary>
        /// The loop reads entries 0, 1 and 2, so at least three paths must be set.
        /// </summary>
        [SerializeField] private List<PathInfo> l_pathInfo = new List<PathInfo>();
        [SerializeField] private Transform m_hand;

        private bool b_showObjects = true;

        private SpriteRenderer m_handSprRend;
        private Vector3 m_startHandPos;

        private TutorialInfoSprites changedSpriteHandDown;
        private TutorialInfoSprites changedSpriteHandUp;

        private void Start() {
            m_handSprRend = m_hand.GetComponent<SpriteRenderer>();
            // Taken from the scene placement before anything moves, so every pass restarts from
            // here.
            m_startHandPos = m_hand.localPosition;

            m_tutorialInfo.f_SetStartHandSprite();
            changedSpriteHandDown = m_tutorialInfo.l_tutorialInfoSprites.Find(p => p.m_spriteInfo == TutorialInfoSprites.SpriteInfo.HandDown);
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
            StopCoroutine("EnumStartTutorial");
            StartCoroutine("EnumStartTutorial");
        }

        private IEnumerator EnumStartTutorial() {
            yield return new WaitForSeconds(1.2f);

            m_handSprRend.DOFade(1.0f, 0.4f);

            while(b_showObjects) {
                m_hand.localPosition = m_startHandPos;
                m_handSprRend.DOFade(1.0f, 0.4f);
                yield return new WaitForSeconds(0.45f);

                // Moves only local x to -1.5, keeping y and z from the start position.
                m_hand.DOLocalMoveX(-1.5f, 1.0f, false);
                yield return new WaitForSeconds(1.0f);

                m_handSprRend.sprite = changedSpriteHandDown.m_sprite;
                // The 0.15 s down then up reads as a tap before the first curve; the later 1.2 s
                // down waits hold the press while the hand stays still between curves.
                yield return new WaitForSeconds(0.15f);

                m_handSprRend.sprite = changedSpriteHandUp.m_sprite;
                // CatmullRom makes the hand pass smoothly through every point, 10 is the path
                // resolution, and the 1.2 s wait matches the tween so the next step starts as it
                // ends.
                m_hand.DOLocalPath(l_pathInfo[0].path, 1.2f, PathType.CatmullRom, PathMode.Full3D, 10);
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.sprite = changedSpriteHandDown.m_sprite;
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.sprite = changedSpriteHandUp.m_sprite;
                m_hand.DOLocalPath(l_pathInfo[1].path, 1.2f, PathType.CatmullRom, PathMode.Full3D, 10);
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.sprite = changedSpriteHandDown.m_sprite;
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.sprite = changedSpriteHandUp.m_sprite;
                m_hand.DOLocalPath(l_pathInfo[2].path, 1.2f, PathType.CatmullRom, PathMode.Full3D, 10);
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.sprite = changedSpriteHandDown.m_sprite;
                yield return new WaitForSeconds(0.15f);

                m_handSprRend.sprite = changedSpriteHandUp.m_sprite;
                // Exits to local x 3.25, with the wait 0.2 s longer than the move; one pass totals
                // about 9.35 s plus a frame.
                m_hand.DOLocalMoveX(3.25f, 1.0f, false);
                yield return new WaitForSeconds(1.2f);

                m_handSprRend.DOFade(0.0f, 0.4f);
                yield return new WaitForSeconds(0.4f);
                yield return null;
            }
        }
    }
}
