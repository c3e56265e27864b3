/*
 * A code-entry puzzle level. Tapping buttons appends each button's digit to currentCode, and every
 * tap is checked against correctCode. A match disables the buttons and opens the door. Swiping
 * down on a cord animates it and toggles the matching lamp on the left or right. Next-level and
 * reload requests share the b_loadScene latch, so only the first one loads a scene.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa {
    public class LevelController41 : ILevelController {
        #region PUBLIC VAR

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        public SpriteRenderer leftImage;
        public SpriteRenderer righImage;
        public SpriteRenderer leftLampLightImage;
        public SpriteRenderer rightLampLightImage;

        public Collider2D[] buttonsSprites;

        /// <summary>
        /// The whole entered string must equal this value; digits are compared as text, not as
        /// numbers.
        /// </summary>
        public string correctCode = "21";

        /// <summary>
        /// Tapping the button whose num equals this value clears currentCode before its digit is
        /// appended, so that digit always starts a fresh attempt.
        /// </summary>
        public string firstNumber = string.Empty;

        public string currentCode = string.Empty;

        private bool canOpenDoor;
        /// <summary>
        /// Cleared while a cord tween chain runs and set again in its final callback, so
        /// overlapping swipes are ignored.
        /// </summary>
        private bool canSwipe = true;
        /// <summary>
        /// Latch set by the first LoadNextLevel or ReloadLevel call, so repeated calls during the
        /// transition do nothing.
        /// </summary>
        private bool b_loadScene;
        #endregion

        #region PRIVATE METHODS

        public override void LevelConditionToFinish() {
            // A match sets canOpenDoor and finishes the level immediately.
            if ((currentCode.Length >= correctCode.Length) && (currentCode == correctCode)) {
                canOpenDoor = true;

                LevelFinish();
            }

            // An entry that reaches full length without matching is discarded. For example, with
            // correctCode "21", taps "1" then "2" give "12", which is cleared, so the next tap
            // starts over.
            if ((currentCode.Length == correctCode.Length) && (currentCode != correctCode)) {
                currentCode = string.Empty;
            }
        }

        public override void LevelFinish() {
            // Disabling every button collider stops further taps once the code is solved.
            for (int i = 0; i < buttonsSprites.Length; i++) {
                buttonsSprites[i].enabled = false;
            }
            doorController.OpenDoor();
        }

        public override void LevelImplementation() {

        }

        public override void LoadNextLevel() {
            if (!b_loadScene) {
                b_loadScene = true;
                // Reports completion with the time the GameController has tracked for this level.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>()) {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // The grouped expression is evaluated before it is appended to "Level", which
                // forms the next scene's name.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel() {
            if (!b_loadScene) {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose() {
        }

        //Выполняеться если кликнуть и обьект не задет
        public override void ResetObject(GameObject obj) {
            obj.GetComponent<SpriteRenderer>().enabled = false;
        }

        public override void StartLevel() {
            canSwipe = true;
            currentCode = string.Empty;
        }

        public override void SwipeObject(GameObject obj) {
            if (touchController.IsSwiping(SwipeDirection.Down) && canSwipe) {
                canSwipe = false;
                // A cord resting exactly at -0.55 is pulled to -0.9 and settles at -0.85. Any
                // other position drops to -0.9 and then returns to -0.55. The lamp toggles on both
                // paths.
                if (obj.transform.localPosition.y == -0.55f) {
                    obj.transform.DOLocalMoveY(-0.9f, 0.2f).OnComplete(() => {
                        obj.transform.DOLocalMoveY(-0.85f, 0.1f);
                        SwitchImages(obj);
                        canSwipe = true;
                    });
                } else {
                    obj.transform.DOLocalMoveY(-0.9f, 0.1f).OnComplete(() => {
                        SwitchImages(obj);
                        obj.transform.DOLocalMoveY(-0.55f, 0.2f).OnComplete(() => {
                            canSwipe = true;
                        });
                    });
                }
            }
        }

        public override void TapObject(GameObject obj) {
            // Entering firstNumber restarts the code, as described at the field.
            if (obj.GetComponent<Level6ButtonInfo>().num == firstNumber)
            {
                currentCode = string.Empty;
            }

            // Lights the tapped button. ResetObject hides it again on a click that misses.
            obj.GetComponent<SpriteRenderer>().enabled = true;

            currentCode += obj.GetComponent<Level6ButtonInfo>().num;
            LevelConditionToFinish();
        }

        private void SwitchImages(GameObject obj) {
            if (SoundController.Instance != null) {
                SoundController.Instance.PlayOtherSound(0);
            }
            // Cord names other than Cord1 and Cord2 only play the sound.
            switch (obj.name) {
                case "Cord1":
                    // The lamp's current visibility decides the direction of the toggle, so each
                    // pull flips both the image and its light together.
                    if (leftImage.isVisible) {
                        leftLampLightImage.enabled = false;
                        leftImage.enabled = false;
                    } else {
                        leftLampLightImage.enabled = true;
                        leftImage.enabled = true;
                    }
                    break;
                case "Cord2":
                    if (righImage.isVisible) {
                        rightLampLightImage.enabled = false;
                        righImage.enabled = false;
                    } else {
                        rightLampLightImage.enabled = true;
                        righImage.enabled = true;
                    }
                    break;
            }
        }
        #endregion
    }
}//LevelController41
