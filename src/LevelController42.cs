/*
 * Runs a lever level where a mechanism must be pulled down fast from its top position. Until the
 * level is finished, Update turns two sticks to match the mechanism's height and calls
 * LevelConditionToFinish. That check arms when the mechanism sits at the top and succeeds if it
 * reaches y 1.7 or below while TouchController.speed exceeds 1650. Success plays EnumFinish, after
 * which LevelFinish hides the mechanism and opens the door.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

namespace DraleRa {
    public class LevelController42 : ILevelController {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        [SerializeField]
        private SpriteRenderer m_sparkSprite;
        [SerializeField]
        private GameObject m_fireObjAnim;
        [SerializeField]
        private GameObject m_mainMechanizm;
        [SerializeField]
        private Transform m_stickLeft;
        [SerializeField]
        private Transform m_stickRight;


        private float startPositionY;
        private float currentMechanizmPosY;
        private bool startedAtTop;
        private bool pulledFast;
        

        private bool b_isFinish;
        private bool b_loadScene;

        void Awake() {
            startPositionY = 3.95f;
        }

        void Update() {
            if (!b_isFinish) {
                // 31 degrees per unit of drop from 3.95: at y 1.7 the angle is (3.95 - 1.7) * 31 =
                // 69.75, so the left stick turns to -69.75 and the right to +69.75; the
                // zero-length tween sets them at once.
                float rotateAngle = (startPositionY - m_mainMechanizm.transform.localPosition.y) * 31f;
                currentMechanizmPosY = m_mainMechanizm.transform.localPosition.y;
                m_stickLeft.DORotate(new Vector3(0, 0, -rotateAngle), 0, RotateMode.FastBeyond360);
                m_stickRight.DORotate(new Vector3(0, 0, rotateAngle), 0, RotateMode.FastBeyond360);

                LevelConditionToFinish();
            }
        }

        #region PRIVATE METHODS

        public override void LevelConditionToFinish() {
            // Arming needs the local y to equal 3.95 exactly, so a new attempt only counts after
            // the mechanism has returned fully to the start.
            if (currentMechanizmPosY == startPositionY) {
                startedAtTop = true;
            }

            if (startedAtTop && touchController.speed > 1650f && (currentMechanizmPosY <= 1.7f)) {
                pulledFast = true;
            }

            // Runs after the speed check, so the speed must exceed 1650 in the first armed frame
            // at or below 1.7; a slower pull disarms here until the local y is back at 3.95.
            if ((currentMechanizmPosY <= 1.7f) && startedAtTop && !pulledFast) {
                startedAtTop = false;
                pulledFast = false;
            }

            // Setting b_isFinish stops Update from calling this again, so EnumFinish is started
            // once.
            if (startedAtTop && pulledFast) {
                b_isFinish = true;
                StartCoroutine("EnumFinish");
            }
        }

        public override void LevelFinish() {
            b_isFinish = true;
            m_mainMechanizm.SetActive(false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation() {

        }

        public override void LoadNextLevel() {
            if (!b_loadScene) {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>()) {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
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

        }

        public override void StartLevel() {

        }

        public override void SwipeObject(GameObject obj) {

        }

        public override void TapObject(GameObject obj) {
        }

        IEnumerator EnumFinish() {
            m_sparkSprite.DOFade(1f, 0.1f).OnComplete(() => {
                m_sparkSprite.DOFade(0f, 0.1f);
                m_fireObjAnim.SetActive(true);
            });
            // The 0.5 s wait lets the 0.1 s spark fade in and out and the fire appear before the
            // mechanism is hidden.
            yield return new WaitForSeconds(0.5f);
            LevelFinish();
        }

        #endregion
    }
}//LevelController42
