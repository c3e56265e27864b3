/*
 * Rolls a ball by device tilt and opens the door once the ball presses a button. Update samples
 * the accelerometer scaled by moveSpeedModifier, and FixedUpdate adds that to the ball's velocity.
 * LevelFinish is triggered from Level21BallCollide and animates the button before opening the
 * door. LoadNextLevel and ReloadLevel share one guard so only the first scene change runs.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController21 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [Tooltip("For Button object")]
        public Transform buttonTransform;

        [Tooltip("Reference to Rigidbody2D component of the ball game object")]
        public Rigidbody2D ballRigidbody;
        private float dirX;
        private float dirY;
        bool b_loadScene;
        [Range(0.2f, 2f),
        Tooltip("Range option so moveSpeedModifier can be modified in Inspector this variable helps to simulate objects acceleration")]
        public float moveSpeedModifier = .5f;

        private void Update()
        {
            // Example: tilt x of 0.4 with the default modifier 0.5 gives 0.2, added on each
            // physics step while the tilt lasts.
            dirX = Input.acceleration.x * moveSpeedModifier;
            dirY = Input.acceleration.y * moveSpeedModifier;
        }

        private void FixedUpdate()
        {
            // The increment is added to the current velocity rather than replacing it, so this
            // code keeps speeding the ball up while tilted. If several physics steps run between
            // two Updates, the same increment is applied each time.
            ballRigidbody.velocity = new Vector2(ballRigidbody.velocity.x + dirX, ballRigidbody.velocity.y + dirY);
        }

        public override void LevelConditionToFinish() { }

        public override void LevelFinish() {
            // The null check lets the level run without a sound controller present.
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(16);
            }
            // The door opens only when the 0.6-second button tween finishes. A second call starts
            // another tween and opens the door again.
            buttonTransform.DOLocalMoveY(4.786f, 0.6f).OnComplete(() => {
                doorController.OpenDoor();
            });
        }
        public override void LevelImplementation() { }

        public override void LoadNextLevel() {
            // The first of LoadNextLevel or ReloadLevel sets this, so later calls to either do
            // nothing.
            if(!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }
        public override void ReloadLevel() {
            if(!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }
        public override void ReloadLevelIfLose() { }

        public override void ResetObject(GameObject obj) { }

        public override void StartLevel() { }

        public override void SwipeObject(GameObject obj) { }

        public override void TapObject(GameObject obj) { }
    }
}
