/*
 * Runs a two-finger swipe puzzle level. f_SwipeFirstObj checks the two swiped objects against the
 * expected directions. On a match it starts the EnumFinish coroutine, which plays the circle,
 * chain and scissor tweens and then calls LevelFinish to disable the circles, hide the props and
 * open the door. LoadNextLevel and ReloadLevel share the b_loadScene guard, which StartLevel
 * clears, so only the first load request after a start goes through.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController76 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        private Level76MultiFinger m_level76MultiFinger;
        [SerializeField]
        private Transform m_chainUp;
        [SerializeField]
        private Transform m_chainDown;
        [SerializeField]
        private Transform m_cissorsBack;
        [SerializeField]
        private Transform m_cissorsUp;
        [SerializeField]
        private Transform m_leftCircle;
        [SerializeField]
        private Transform m_rightCircle;
        [SerializeField]
        private GameObject m_cissors;
        [SerializeField]
        private GameObject m_chains;

        /// <summary>
        /// Set by the first of LoadNextLevel or ReloadLevel, so any later call does nothing until
        /// StartLevel resets it.
        /// </summary>
        private bool b_loadScene;

        // Level finished.
        public override void LevelConditionToFinish()
        {
        }

        // Functions for selecting, linking and handling the door to click and go to the next level.
        public override void LevelFinish()
        {
            // Disabling both circle colliders ends touch interaction with them once the puzzle is
            // solved.
            m_leftCircle.GetComponent<CircleCollider2D>().enabled = false;
            m_rightCircle.GetComponent<CircleCollider2D>().enabled = false;
            m_cissors.SetActive(false);
            m_chains.SetActive(false);
            doorController.OpenDoor();
        }

        // Implementation the level to perform the logic of the given level.
        public override void LevelImplementation()
        {
        }

        // Load next level.
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // Completion time comes from the GameController on the same object.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // The LevelManager is optional: CompleteLevel is called only when one exists in
                // the scene.
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                // The target scene name is "Level" with the parenthesised currentNameScene plus
                // one appended.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        // Reload level.
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                // Reloading reuses the current scene name and skips the analytics and LevelManager
                // steps.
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
            b_loadScene = false;
        }

        // This function allows to swipe a target object.
        public override void SwipeObject(GameObject obj)
        {
        }

        // This function allows to tap a target object.
        public override void TapObject(GameObject obj)
        {
        }

        /// <summary>
        /// Acts only when count is exactly 2. It compares the first two entries of m_SwipedObj with
        /// Direction at the same index, so the two swipes must match their directions in that
        /// order.
        /// </summary>
        public void f_SwipeFirstObj(GameObject obj, int count)
        {
            if (count == 2)
            {
                Level76ObjInfo o1 = m_level76MultiFinger.m_SwipedObj[0].GetComponent<Level76ObjInfo>();
                Level76ObjInfo o2 = m_level76MultiFinger.m_SwipedObj[1].GetComponent<Level76ObjInfo>();

                // If either swiped object lacks a Level76ObjInfo, the attempt is ignored.
                if (o1 != null && o2 != null)
                {
                    if (o1.m_swipeDirection == m_level76MultiFinger.Direction[0] && o2.m_swipeDirection == m_level76MultiFinger.Direction[1])
                    {
                        // Both colliders are switched off before the animation starts, so these
                        // objects can't be swiped again while it runs.
                        o1.f_SetColliderOff();
                        o2.f_SetColliderOff();
                        // The coroutine is started by its string name, so renaming EnumFinish
                        // would break this call without a compile error.
                        StartCoroutine("EnumFinish");
                    }
                }
            }
        }

        IEnumerator EnumFinish()
        {
            // The circles slide apart to x = -3 and x = 3 over 1 s. The following 1 s wait lets
            // that finish before the chains and scissors move.
            m_leftCircle.DOLocalMoveX(-3f, 1f);
            m_rightCircle.DOLocalMoveX(3f, 1f);
            yield return new WaitForSeconds(1f);

            m_chainUp.DOLocalMoveX(-1.9f, 1.5f);
            m_chainDown.DOLocalMoveX(0f, 1.5f);

            m_cissorsBack.DOLocalRotate(new Vector3(0f, 0f, 27f), 1.5f);
            m_cissorsUp.DOLocalRotate(new Vector3(0f, 0f, -27f), 1.5f);

            // This 1.5 s wait matches the chain and scissor tweens, so LevelFinish hides them only
            // after they end, about 2.5 s after the swipe.
            yield return new WaitForSeconds(1.5f);

            LevelFinish();
        }

    }
}
