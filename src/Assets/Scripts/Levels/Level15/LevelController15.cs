/*
 * Finishes a level once both button flags are true, fading out and deactivating setOffObjects
 * while opening the door at the same moment. StartLevel clears both flags. TapObject and
 * ResetObject switch the tapped state on the object's Level15DetectCollision component, so any
 * object passed to them must carry one.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController15 : ILevelController
    {
        public Level15DetectCollision[] refreshCollisionOnTap;

        public GameObject[] setOffObjects;

        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public DataController dataController;

        public bool oneButtonCollide;
        public bool twoButtonCollide;

        private bool b_loadScene;

        /// <summary>
        /// The level ends only when both flags are true; a single flag leaves the level running.
        /// </summary>
        public override void LevelConditionToFinish()
        {
            if (oneButtonCollide && twoButtonCollide)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            for (int i = 0; i < setOffObjects.Length; i++)
            {
                // The lambda needs its own copy of i. All iterations share one loop variable, so
                // without the copy every callback would read setOffObjects.Length after the loop
                // and index past the end.
                int index = i;
                setOffObjects[i].GetComponent<SpriteRenderer>().DOFade(0f, 2f).OnComplete(() => 
                {
                    setOffObjects[index].SetActive(false);
                });
            }
            // The door opens right away; it does not wait for the 2 s fades to finish.
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>()) FindObjectOfType<LevelManager>().CompleteLevel();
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

        public override void ResetObject(GameObject obj)
        {
            obj.GetComponent<Level15DetectCollision>().objIsTaped = false;
        }

        public override void StartLevel()
        {
            oneButtonCollide = false;
            twoButtonCollide = false;
        }

        public override void SwipeObject(GameObject obj)
        {
            
        }

        public override void TapObject(GameObject obj)
        {
            // Sets the touch controller's notDetectCollision flag, restarts the object's timer at
            // zero, sets its oneTime flag and marks it tapped.
            touchController.notDetectCollision = true;
            obj.GetComponent<Level15DetectCollision>().oneTime = true;
            obj.GetComponent<Level15DetectCollision>().time = 0f;
            obj.GetComponent<Level15DetectCollision>().objIsTaped = true;
        }
    }
}
