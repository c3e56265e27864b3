/*
 * Finishes the level once the device has been held flat and still long enough. Each frame Update
 * reads Input.acceleration, and accumulates time while both the x and y components round to within
 * 0.1 of zero; any tilt resets the timer. When m_timeBeforeBlow seconds pass without a reset, the
 * level plays a sound, reveals the after-blow sprite and opens the door. LoadNextLevel and
 * ReloadLevel then hand the scene change to GameController, and only the first such call in a
 * level goes through.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController66 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        SpriteRenderer m_spriteAfterBlow;
        [SerializeField]
        float m_timeBeforeBlow = 4;

        bool b_loadScene;
        Vector3 accelerationDir;
        float m_accelerationX;
        float m_accelerationY;

        float m_timer;
        bool b_levelFinished;

        private void Update()
        {
            if (b_levelFinished == false)
            {
                accelerationDir = Input.acceleration;

                // Rounding to one decimal widens the tolerance: x = 0.14 becomes 0.1 and still
                // counts as flat, while 0.16 becomes 0.2 and resets the timer.
                m_accelerationX = (float)System.Math.Round(accelerationDir.x, 1);
                m_accelerationY = (float)System.Math.Round(accelerationDir.y, 1);

                if(((m_accelerationX <= 0.1f && m_accelerationX >= 0f) || (m_accelerationX >= -0.1f && m_accelerationX <= 0f)) && 
                    ((m_accelerationY <= 0.1f && m_accelerationY >= 0f) || (m_accelerationY >= -0.1f && m_accelerationY <= 0f)))
                {
                    m_timer += Time.deltaTime;
                    if (m_timer >= m_timeBeforeBlow && !b_levelFinished)
                    {
                        // Set before LevelFinish so Update stops sampling and cannot trigger the
                        // finish a second time.
                        b_levelFinished = true;
                        LevelFinish();
                    }
                }
                else
                    m_timer = 0;
            }
        }

        public override void LevelConditionToFinish()
        {
        }

        public override void LevelFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(24);
            }
            m_spriteAfterBlow.enabled = true;
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            // Only the first call after StartLevel proceeds; it logs completion, disables the door
            // collider, saves, and loads the scene for currentNameScene + 1.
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

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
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
        }
    }
}
