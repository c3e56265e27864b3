/*
 * Tracks a three-step button combination. Each tap reads the tapped object's Level57ButtonInfo,
 * lights its sprite, and advances or resets the b_first, b_second and b_third flags according to
 * the button's counter position and win marker. When all three flags are set, the buttons'
 * colliders are disabled and the door opens. The last tapped button is kept so ResetObject can
 * turn its sprite back off.
 */
using UnityEngine;
using System.Collections.Generic;

namespace DraleRa
{
    public class LevelController57 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        private bool b_loadScene;

        [SerializeField]
        private List<Collider2D> l_buttons = new List<Collider2D>();


        /// <summary>
        /// Button from the most recent tap that had a Level57ButtonInfo. LevelImplementation reads
        /// it, so it must be set before that method runs.
        /// </summary>
        private Level57ButtonInfo m_level57ButtonInfo;
        public bool b_first;
        public bool b_second;
        public bool b_third;

        public override void LevelConditionToFinish()
        {
            if (b_first && b_second && b_third)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            l_buttons.ForEach(p => {
                p.enabled = false;
            });
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {   //ничего не перепутай, когда будешь редактировать эти условия
            // Steps must come in order: a winning First button sets b_first, then a winning Second
            // button sets b_second, then a winning Third button sets b_third.
            if (!b_first 
                && m_level57ButtonInfo.info.counter == Level57ButtonInfo.Counter.First 
                && m_level57ButtonInfo.info.b_winButton  )
            {
                b_first = true;
            }
            else
                if (b_first != false 
                    && !b_second 
                    && m_level57ButtonInfo.info.counter == Level57ButtonInfo.Counter.Second
                    && m_level57ButtonInfo.info.b_winButton)
                {
                    b_second = true;
                }
                else
                    if (b_first!= false 
                        && b_second != false 
                        && !b_third)
                    {
                        if (m_level57ButtonInfo.info.counter == Level57ButtonInfo.Counter.Third
                            && m_level57ButtonInfo.info.b_winButton)
                        {
                            b_third = true;
                        }
                        else
                        {
                            b_first = false;
                            b_second = false;
                        }
                    }
                    else
                    {
                        print("b");
                        b_first = false;
                        b_second = false;
                        b_third = false;
                    }
        }

        public override void LoadNextLevel()
        {

            if (!b_loadScene)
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

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
            // Turns off the sprite of the stored button rather than the passed object, then drops
            // the reference, so a second call does nothing.
            if (m_level57ButtonInfo != null)
            {
                m_level57ButtonInfo.f_SpriteOff();
                m_level57ButtonInfo = null;
            }
        }

        public override void StartLevel()
        {
            // All three steps start cleared on each level start.
            b_first = false;
            b_second = false;
            b_third = false;
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
            
        }

        public override void TapObject(GameObject obj)
        {
            // Objects without a Level57ButtonInfo leave the reference null, and nothing else
            // happens for that tap.
            m_level57ButtonInfo = obj.GetComponent<Level57ButtonInfo>();
            if (m_level57ButtonInfo != null)
            {
                m_level57ButtonInfo.f_SpriteOn();
                LevelImplementation();
                LevelConditionToFinish();
            }
        }
    }
}
