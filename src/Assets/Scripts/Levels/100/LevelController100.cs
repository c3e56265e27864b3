/*
 * Runs level 100. Taps on objects are handed to boat or button components, and the level finishes
 * once every tracked top position reports itself active. Finishing disables the listed colliders,
 * fades the listed sprites out and opens the door. Leaving the level goes through LoadNextLevel or
 * ReloadLevel. Both share the b_loadScene flag, so only the first of them saves and loads a scene
 * until StartLevel clears it.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController100 : ILevelController
    {

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// These positions must all be active for the level to finish. On an empty list TrueForAll
        /// returns true, so the check passes at once.
        /// </summary>
        [SerializeField]
        private List<Level100PositonsInfo> l_topPositions = new List<Level100PositonsInfo>();

        [SerializeField]
        private List<Collider2D> l_collidersOff = new List<Collider2D>();

        [SerializeField]
        private List<SpriteRenderer> l_spritesOff = new List<SpriteRenderer>();
        bool b_loadScene;
        private Level100BoatInfo m_level100BoatInfo;
        private Level100ButtonInfo m_level100BtnInfo;

        public override void LevelConditionToFinish()
        {
            if (l_topPositions.TrueForAll(p => p.b_isActive))
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            l_collidersOff.ForEach(p => p.enabled = false);

            // DOFade takes the target alpha and then the duration, so each sprite fades to
            // invisible over one second rather than vanishing.
            l_spritesOff.ForEach(p => p.DOFade(0f, 1f));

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
                // With the door collider disabled, the door gets no further collision or touch
                // events while the scene changes.
                doorController.doorCollider.enabled = false;
                // A LevelManager may not be present in the scene, so completion is recorded only
                // when one is found.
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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }


        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            if (m_level100BtnInfo != null)
            {
                m_level100BtnInfo = null;
            }
            if (m_level100BoatInfo != null)
            {
                m_level100BoatInfo = null;
            }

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
            // Both lookups run on every tap. A tap on an object with neither component leaves both
            // fields null, and an object carrying both moves the button first, then the boat.
            m_level100BoatInfo = obj.GetComponent<Level100BoatInfo>();
            m_level100BtnInfo = obj.GetComponent<Level100ButtonInfo>();
            if (m_level100BtnInfo != null)
            {
                m_level100BtnInfo.f_MoveBtnToBoat();
            }
            if(m_level100BoatInfo != null)
            {
                m_level100BoatInfo.f_MoveBoat();
            }
            

            
        }
    }
}
