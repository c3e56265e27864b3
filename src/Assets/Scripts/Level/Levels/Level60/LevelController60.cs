/*
 * Fills a radial Image while the player keeps tapping and drains it once tapping stops; when the
 * fill reaches full, the level's door opens. Each tap only rearms a half-second timer, and Update
 * turns that timer into forward or backward fill. The b_loadScene flag, cleared in StartLevel,
 * lets only the first call to LoadNextLevel or ReloadLevel switch scenes.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController60 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;

        public DataController dataController;

        /// <summary>
        /// Radial progress bar. The Image clamps fillAmount to 0..1, so it can land exactly on 1,
        /// which the finish check relies on.
        /// </summary>
        [SerializeField] private Image m_slider;
        /// <summary>
        /// Collider turned off on finish, so the door can no longer be knocked once it has opened.
        /// </summary>
        [SerializeField] private Collider2D m_knockTheDoor;

        private bool b_forwardSliderGo;
        private bool b_backSliderGo;

        private bool b_loadScene;

        /// <summary>
        /// Seconds of forward filling left after the last tap; TapObject sets it to 0.5.
        /// </summary>
        private float timer;

        /// <summary>
        /// Freezes the fill logic and keeps LevelFinish from running more than once.
        /// </summary>
        private bool b_levelFinish;

        private void Update()
        {
            if (!b_levelFinish)
            {
                // A single tap fills for 0.5 s at 0.1 per second, adding 0.05. Taps that rearm the
                // timer before it expires keep filling, so an empty bar needs about 10 s of steady
                // tapping.
                if (timer > 0)
                {
                    timer -= Time.deltaTime;
                    b_forwardSliderGo = true; 
                }
                // Once the timer runs past zero, filling reverses. Resetting it to 0 stops this
                // branch from running again until the next tap.
                if (timer < 0)
                {
                    b_forwardSliderGo = false;
                    b_backSliderGo = true;
                    timer = 0;
                }

                if (b_forwardSliderGo)
                {
                    b_backSliderGo = false;
                    m_slider.fillAmount += Time.deltaTime * 0.1f;
                }

                else if (b_backSliderGo)
                {
                    b_forwardSliderGo = false;
                    m_slider.fillAmount -= Time.deltaTime * 0.2f;
                }
            }

            // The exact comparison holds because the Image clamps an overshoot down to exactly 1.
            if (m_slider.fillAmount == 1 && !b_levelFinish)
            {
                m_slider.fillAmount = 1;
                b_levelFinish = true;
                LevelFinish();
            }
        }

        public override void LevelConditionToFinish()
        {

        }

        public override void LevelFinish()
        {
            m_knockTheDoor.enabled = false;
            doorController.OpenDoor();

        }

        public override void LevelImplementation()
        {
        
        }

        public override void LoadNextLevel()
        {
            // Guard so repeated triggers during a scene change log, save and load only once.
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene,
                    GetComponent<GameController>().m_timeOnLevel);

                // Disabled so the door can't be entered again while the next scene loads.
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // Builds the target scene name by appending currentNameScene + 1 to "Level".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // Reloads the scene for the current level, without logging completion or marking
                // the level complete.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
        
        }

        public override void StartLevel()
        {
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
        
        }

        public override void TapObject(GameObject obj)
        {
            // Each tap restarts the fill window instead of adding to it.
            timer = 0.5f;
        }
    }
}
