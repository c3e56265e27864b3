/*
 * Runs a lamp-timing level where the player holds a button once per lamp, lamp by lamp. TapObject
 * starts timing the hold and lights the current lamp, and Update adds frame time to timer while
 * the hold lasts. ResetObject then judges the hold through LevelImplementation, dims the lamp and
 * advances count, wrapping after the last lamp. Judging the fourth lamp calls
 * LevelConditionToFinish, which either finishes the level or clears every lamp so the sequence
 * starts over. lampList and lightList are read in parallel by the same index.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa {
    public class LevelController3 : ILevelController {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public Collider2D doorCollider;
        /// <summary>
        /// LevelImplementation indexes lamps 0 to 3 directly, so the list needs at least four
        /// entries.
        /// </summary>
        public List<Level3LampInfo> lampList = new List<Level3LampInfo> ();
        public List<SpriteRenderer> lightList = new List<SpriteRenderer> ();
        public SpriteRenderer buttonSprite;
        public DataController dataController;
		[SerializeField] private ITutorialInterface m_tutorial;

        /// <summary>
        /// True between TapObject and ResetObject; only then does Update advance timer.
        /// </summary>
        bool isTouchObject;
        public int count;
        public float timer;
        bool canTouchObject;
        private bool canTouchDoor;

        /// <summary>
        /// Set by the first call of LoadNextLevel or ReloadLevel, which makes every later call of
        /// either a no-op.
        /// </summary>
        private bool b_loadScene;

        void Update () {
            if (isTouchObject) {
                timer += Time.deltaTime;
            }
        }

        #region Implemented Abstracts

        public override void LevelConditionToFinish () {
            // Any lamp that missed its timing clears all of them, so the whole sequence must be
            // repeated.
            if (lampList.TrueForAll (p => p.isActive)) {
                LevelFinish ();
            } else {
                lampList.ForEach (p => p.isActive = false);
            }
        }

        public override void LevelFinish () {
			m_tutorial.f_EndTutorial();
            // The coroutine loops forever: wait one second, fade all lights in, wait three
            // seconds, fade them out, giving a four second blink cycle that runs while the door
            // opens.
            StartCoroutine ("FadeBedoreOpenDoor");
            doorCollider.enabled = false;
            // Disabling the button collider stops further holds from being timed.
            buttonSprite.GetComponent<BoxCollider2D> ().enabled = false;
            buttonSprite.DOFade (0f, 3f);
            doorController.OpenDoor ();
        }

        public override void LevelImplementation () {
            // Lamps 0 and 3 need a short hold, lamps 1 and 2 a long one. With timeForActive 1.5, a
            // 0.8 second hold activates lamp 0 but not lamp 1, and a 2 second hold does the
            // reverse; a hold of exactly 1.5 fails both tests.
            switch (count) {
            case 0: // 1-Lamp
                if (timer < lampList[0].timeForActive) {
                    lampList[0].isActive = true;
                } else {
                    lampList[0].isActive = false;
                }
                break;
            case 1: // 2-Lamp
                if (timer > lampList[1].timeForActive) {
                    lampList[1].isActive = true;
                } else {
                    lampList[1].isActive = false;
                }
                break;
            case 2: // 3-Lamp
                if (timer > lampList[2].timeForActive) {
                    lampList[2].isActive = true;
                } else {
                    lampList[2].isActive = false;
                }
                break;
            case 3: // 4-Lamp
                // Only success on the last lamp runs the overall check; a failure just clears lamp
                // 3, and the earlier results are overwritten on the next round.
                if (timer < lampList[3].timeForActive) { // end
                    lampList[3].isActive = true;
                    LevelConditionToFinish();
                } else {
                    lampList[3].isActive = false;
                }
                break;
            }
        }
        
        public override void LoadNextLevel () {
            if (!b_loadScene) {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                doorController.doorCollider.enabled = false;                
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = String.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel () {
            if (!b_loadScene) {
                b_loadScene = true;
                dataController.Save();
                SavePrefs.ExitTime = String.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose () {
            
        }

        public override void ResetObject (GameObject obj) {
            buttonSprite.DOFade (1f, 1f);
            isTouchObject = false;
            if (!canTouchObject) {
                // Once every lamp is active the empty branch stops any further judging, dimming or
                // counting.
                if (lampList.TrueForAll (p => p.isActive)) {
                } else {
                    LevelImplementation ();
                    // The lamp lit in TapObject is dimmed before count moves on, so the next tap
                    // lights the next lamp.
                    FadeLamp (count, false);
                    count++;
                    // With four lamps count runs 0, 1, 2, 3 and back to 0.
                    if (count > lampList.Count - 1) {
                        count = 0;
                    }
                }
                // Reset each time so the next hold is timed from zero.
                timer = 0f;
            }
        }
        public override void StartLevel () {
            canTouchObject = false;
            count = 0;
            isTouchObject = false;
            doorCollider.enabled = false;
            canTouchDoor = false;
        }

        public override void TapObject (GameObject obj) {
		    // The tutorial ends only for a real object; a null object still starts the hold below.
		    if (obj != null) {
		        m_tutorial.f_EndTutorial();
            }
            buttonSprite.DOFade (0.6f, 1f);
            isTouchObject = true;
            FadeLamp (count, true);
        }

        public override void SwipeObject (GameObject obj) {

        }

        #endregion

        /// <summary>
        /// Tweens the light at lampIndex to full or zero alpha over 0.2 seconds; the index must
        /// also be valid for lightList.
        /// </summary>
        void FadeLamp (int lampIndex, bool fade) {
            if (fade) {
                lightList[lampIndex].DOFade (1f, 0.2f);
            } else {
                lightList[lampIndex].DOFade (0f, 0.2f);
            }
        }

        IEnumerator FadeBedoreOpenDoor () {
            while (true) {
                yield return new WaitForSeconds (1f);
                for (int i = 0; i < lightList.Count; i++) {
                    lightList[i].DOFade (1f, 1.2f);
                }
                yield return new WaitForSeconds (3f);
                for (int i = 0; i < lightList.Count; i++) {
                    lightList[i].DOFade (0f, 1.2f);
                }
            }
        }
    }
}
