/*
 * Runs a level where tapping an object starts a countdown in Update, and after
 * timeBeforeStartDropBalls seconds the glass bottom rotates open. QuestItemObj raises
 * currentNumOfBalls from outside, and once it reaches numOfBalls a one-time finish ends the
 * tutorial and opens the door. Scene changes go through LoadNextLevel or ReloadLevel. Both share
 * b_loadScene, so only the first call in a scene saves data and loads a scene.
 */
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class LevelController : ILevelController
    {
        public GameController gameController;

        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public DataController dataController;

        /// <summary>
        /// Target count; LevelConditionToFinish finishes the level once currentNumOfBalls reaches
        /// it.
        /// </summary>
        public int numOfBalls = 5;

        public float timeBeforeStartDropBalls = 3f;

        /// <summary>
        /// QuestItemObj raises this; nothing in this class lowers or resets it, ResetObject
        /// included.
        /// </summary>
        public int currentNumOfBalls;

        public Transform GlassBottom;

        public Transform GlassObj;

        /// <summary>
        /// Seconds since the tap; it only grows while isTouchObject is set.
        /// </summary>
        public float timer;

        [SerializeField]
        private ITutorialInterface m_tutorial;

        private bool isTouchObject;

        public GameObject handleOn;

        /// <summary>
        /// Latches the finish so LevelFinish runs once, even though Update checks the condition
        /// every frame.
        /// </summary>
        private bool IsFinishBool;

        /// <summary>
        /// Shared by LoadNextLevel and ReloadLevel so a second request, of either kind, does
        /// nothing.
        /// </summary>
        private bool b_loadScene;

        private void Update()
        {
            if (isTouchObject)
            {
                timer += Time.deltaTime;
                // With the default 3 seconds, the bottom opens on the first frame where timer
                // passes 3. Clearing the flag first stops the rotation from restarting on later
                // frames.
                if (timer > timeBeforeStartDropBalls && isTouchObject)
                {
                    isTouchObject = false;
                    LevelImplementation();
                }
            }
            // Runs every frame, whether or not a tap happened.
            LevelConditionToFinish();
        }

        public override void StartLevel()
        {
            timer = 0f;
            doorController.GameStart();
            // Tweens the glass to a fixed world position over 2 seconds.
            GlassObj.DOMove(new Vector3(-3.3f, 3f, 0f), 2f);
        }

        public override void TapObject(GameObject obj)
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(1);
            }
            // A second tap sets the flag again without zeroing timer, so the countdown keeps its
            // progress.
            isTouchObject = true;
            m_tutorial.f_EndTutorial();
            handleOn.SetActive(true);
        }

        public override void LevelImplementation()
        {
            GlassBottom.DORotate(new Vector3(0f, 0f, -90f), 2f);
        }

        public override void LevelConditionToFinish()
        {
            if (currentNumOfBalls >= numOfBalls && !IsFinishBool)
            {
                IsFinishBool = true;
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            m_tutorial.f_EndTutorial();
            doorController.OpenDoor();
        }

        public override void ResetObject(GameObject obj)
        {
            // Rotating back to zero and clearing timer and the flag means the next tap waits the
            // full delay again.
            GlassBottom.DORotate(new Vector3(0f, 0f, 0f), 2f);
            timer = 0f;
            isTouchObject = false;
            handleOn.SetActive(false);
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // CompleteLevel is only called when a LevelManager exists in the scene.
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void SwipeObject(GameObject obj)
        {
        }
    }
}
