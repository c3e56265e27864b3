/*
 * Runs a timed level in which a tapped quest object must stay in its tapped state for m_maxTime
 * seconds. Tapping the quest object starts every rotating object in l_level98RotateInfo and turns
 * the green light on. Update then counts time until m_maxTime, when LevelFinish fades and disables
 * the moving objects and opens the door. ResetSwipedObject and f_StopMovingObj both stop the
 * rotation and zero the timer, so the count restarts from zero after either call; f_StopMovingObj
 * also shows the red light. LoadNextLevel and ReloadLevel share the b_loadScene guard, which
 * StartLevel clears.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

namespace DraleRa
{
    public class LevelController98 : ILevelController
    {
        [SerializeField] private SpriteRenderer m_greenLight;
        [SerializeField] private SpriteRenderer m_redLight;


        /// <summary>
        /// Seconds the tapped state must last without a reset; with the default 10, that is about
        /// 600 frames at 60 fps.
        /// </summary>
        public float m_maxTime = 10;
        [SerializeField] private List<Collider2D> l_collidersOff = new List<Collider2D>();
        [SerializeField] private List<SpriteRenderer> l_spritesOff = new List<SpriteRenderer>();

        [SerializeField] private List<Level98RotateInfo> l_level98RotateInfo = new List<Level98RotateInfo>();

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// Set by the first call to LoadNextLevel or ReloadLevel, so later calls return at once and
        /// only one scene load starts.
        /// </summary>
        private bool b_loadScene;
        private bool b_questObjectTaped;
        /// <summary>
        /// Never cleared in this class, so once the timer has finished the level, Update stops
        /// counting for the rest of this scene.
        /// </summary>
        private bool b_levelFinished;

        private float m_timer;


        private void Update()
        {
            if (b_questObjectTaped && !b_levelFinished)
            {
                m_timer += Time.deltaTime;

                // Example: if ResetSwipedObject runs at 7 seconds, the timer goes back to 0 and
                // another full 10 seconds of tapped state are needed.
                if (m_timer >= m_maxTime)
                {
                    // Set before LevelFinish so the finish runs a single time even though Update
                    // keeps being called every frame.
                    b_levelFinished = true;
                    LevelFinish();
                }
            }
        }


        public override void LevelConditionToFinish()
        {
        }


        public override void LevelFinish()
        {
            // Each sprite fades to zero alpha over one second, while the colliders below are
            // disabled immediately.
            l_spritesOff.ForEach(p => p.DOFade(0, 1));
            l_collidersOff.ForEach(p => p.enabled = false); // выключаем движущиеся обьекты

            doorController.OpenDoor(); // открывает дверь
        }


        public override void LevelImplementation()
        {
        }


        public override void LoadNextLevel()
        {
            if (b_loadScene)
            {
                return;
            }

            b_loadScene = true;

            GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

            // The door collider is disabled before saving and loading, so the door can no longer
            // be touched while the next scene is requested.
            doorController.doorCollider.enabled = false;


            if (FindObjectOfType<LevelManager>())
            {
                FindObjectOfType<LevelManager>().CompleteLevel();
            }

            dataController.Save();

            SavePrefs.ExitTime = string.Empty;


            GoogleAnalyticsManager.LogScreenCurrentLevel(levelInfoGame.currentNameScene + 1);
            GetComponent<GameController>()
                .f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
        }


        public override void ReloadLevel()
        {
            if (b_loadScene)
            {
                return;
            }

            b_loadScene = true;


            doorController.doorCollider.enabled = false;

            dataController.Save();

            SavePrefs.ExitTime = string.Empty;

            GetComponent<GameController>()
                .f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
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


        /// <summary>
        /// Обьект на который кликнули
        /// </summary>
        /// <param name="obj"></param>
        public override void TapObject(GameObject obj)
        {
        }


        /// <summary>
        /// Обьект который можно было двигать, но кликнули возле него
        /// </summary>
        /// <param name="obj"></param>
        public override void TapSwipedObject(GameObject obj)
        {
            // Starts every rotating object and the timer together; the timer advances in Update
            // only while b_questObjectTaped is true.
            l_level98RotateInfo.ForEach(p => p.b_isMoving = true);
            m_greenLight.enabled = true;
            b_questObjectTaped = true;
        }

        public override void ResetSwipedObject(GameObject obj)
        {
            l_level98RotateInfo.ForEach(p => p.b_isMoving = false);
            m_redLight.enabled = false;
            m_greenLight.enabled = false;
            b_questObjectTaped = false;
            m_timer = 0;
        }


        /// <summary>
        /// Stops the same state as ResetSwipedObject, but leaves the red light on instead of
        /// turning both lights off.
        /// </summary>
        public void f_StopMovingObj()
        {
            l_level98RotateInfo.ForEach(p => p.b_isMoving = false);
            b_questObjectTaped = false;
            m_timer = 0;

            m_redLight.enabled = true;
            m_greenLight.enabled = false;
        }
    }
}
