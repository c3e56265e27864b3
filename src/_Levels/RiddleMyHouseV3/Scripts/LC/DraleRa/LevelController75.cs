/*
 * Runs a level with two fill bars that swipes charge and time drains. Swiping down on an object
 * adds to the right bar, and swiping up adds to the left one. Each frame, Update lowers both
 * timers and copies them into the images' fillAmount. When both read at least 1 in the same frame,
 * the level finishes: one collider is disabled and the door opens. LoadNextLevel and ReloadLevel
 * share a one-shot b_loadScene guard.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController75 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        private Image m_leftImage;
        [SerializeField]
        private Image m_rightImage;
        [SerializeField]
        private float timeCoieficient = 0.5f;
        [SerializeField]
        private Collider2D m_colliderOff;

        private bool b_loadScene;
        /// <summary>
        /// Once true, Update stops draining and stops checking, so LevelFinish runs a single time.
        /// </summary>
        private bool b_levelFinish;

        private void Update()
        {
            if (!b_levelFinish)
            {
                UpdateImageLeft();
                UpdateImageRight();
            }

            // Both bars have to be full in the same frame. The drain runs just before this check,
            // so a timer that reaches exactly 1.00 drops below 1 and fails. For example, five
            // quick swipes give 1.25, which still passes after one frame's drain.
            if (!b_levelFinish && m_leftImage.fillAmount >= 1f && m_rightImage.fillAmount >= 1f)
            {
                b_levelFinish = true;
                // Both images are pinned at full so the finished state shows full bars.
                m_leftImage.fillAmount = 1f;
                m_rightImage.fillAmount = 1f;
                LevelFinish();
            }
        }

        // Level finished.
        public override void LevelConditionToFinish()
        {
        }

        // Functions for selecting, linking and handling the door to click and go to the next level.
        public override void LevelFinish()
        {
            // m_colliderOff is turned off before the door opens.
            m_colliderOff.enabled = false;
            doorController.OpenDoor();
        }

        // Implementation the level to perform the logic of the given level.
        public override void LevelImplementation()
        {
        }

        // Load next level.
        public override void LoadNextLevel()
        {
            // Only the first call goes through. b_loadScene is cleared only in StartLevel.
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        // Reload level.
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // The door collider is disabled here too, unlike the ReloadLevel of the puzzle
                // level, and repeatLevel is left unchanged.
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        // This function is used to reload the level if lose.
        public override void ReloadLevelIfLose()
        {
        }

        // This function is used to reset the triggered object interaction.
        public override void ResetObject(GameObject obj)
        {
        }

        // Starting the level, where performs the necessary actions and set variables, objects, etc...
        public override void StartLevel()
        {
            // Re-arms the scene-change guard used by LoadNextLevel and ReloadLevel.
            b_loadScene = false;
        }

        // This function allows to swipe a target object.
        public override void SwipeObject(GameObject obj)
        {
            // Only the swipe direction from touchController is read, so any non-null object
            // counts. Swipes in other directions add nothing.
            if (obj != null)
            {
                // we swipe Down
                if (touchController.Direction == SwipeDirection.Down 
                    || touchController.Direction == SwipeDirection.LeftDown 
                    || touchController.Direction == SwipeDirection.RightDown)
                {
                    // Each swipe adds 0.25, so at least four swipes are needed for one full bar.
                    // Draining between swipes raises that number.
                    m_timerRight += 0.25f;
                }
                else if (touchController.Direction == SwipeDirection.Up 
                    || touchController.Direction == SwipeDirection.LeftUp 
                    || touchController.Direction == SwipeDirection.RightUp)
                {
                    // Upward swipes, including the diagonal ones, charge the left bar.
                    m_timerLeft += 0.25f;
                }
            }
        }

        // This function allows to tap a target object.
        public override void TapObject(GameObject obj)
        {
        }

        private bool b_forwardSliderLeft;
        private bool b_backSliderLeft;
        private float m_timerLeft;
        private void UpdateImageLeft()
        {
            // The drain depends on frame time, so the result does not depend on the frame rate.
            if (m_timerLeft > 0)
            {
                m_timerLeft -= Time.deltaTime * timeCoieficient;
                b_forwardSliderLeft = true;
            }

            // A drain that overshoots below zero is clamped back to 0, so the bar never shows a
            // negative fill.
            if (m_timerLeft < 0)
            {
                b_forwardSliderLeft = false;
                b_backSliderLeft = true;
                m_timerLeft = 0f;
            }

            // The timer is used directly as the fill, so a value of 1 draws a full bar.
            m_leftImage.fillAmount = m_timerLeft;
        }

        private bool b_forwardSliderRight;
        private bool b_backSliderRight;
        private float m_timerRight;
        /// <summary>
        /// Works the same way as UpdateImageLeft, but on the timer that downward swipes charge.
        /// </summary>
        private void UpdateImageRight()
        {
            if (m_timerRight > 0)
            {
                m_timerRight -= Time.deltaTime * timeCoieficient;
                b_forwardSliderRight = true;
            }

            if (m_timerRight < 0)
            {
                b_forwardSliderRight = false;
                b_backSliderRight = true;
                m_timerRight = 0f;
            }
            // The right bar shows the timer fed by downward swipes.
            m_rightImage.fillAmount = m_timerRight;
        }

    }
}
