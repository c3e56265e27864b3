/*
 * Runs level 90. Tilting the device until the rounded accelerometer z value passes 0.8 reveals a
 * hammer, and using the hammer removes a brick and enables further colliders. Tapping bricks
 * breaks them until every one is destroyed, which enables the door collider, and taps on a door
 * object break the door. LevelFinish fades the listed sprites, disables colliders and opens the
 * door. LoadNextLevel and ReloadLevel save data and load a scene once, guarded by b_loadScene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController90 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        [SerializeField]
        List<Collider2D> l_colliderOff = new List<Collider2D>();

        [SerializeField]
        List<SpriteRenderer> l_spritesOff = new List<SpriteRenderer>();

        [SerializeField]
        List<Collider2D> l_collidersOnWhenUseHammer = new List<Collider2D>();

        [SerializeField] SpriteRenderer m_hammerUp;
        [SerializeField] SpriteRenderer m_hammerDown;
        [SerializeField] Collider2D m_hammerInventory;

        [SerializeField] SpriteRenderer m_brick1;

        [SerializeField]
        List<Level90BrickInfo> l_level90BrickInfo = new List<Level90BrickInfo>();
        [SerializeField] Collider2D m_doorCollider;

        [SerializeField] CameraShaker m_cameraShaker;

        /// <summary>
        /// Set by the first load or reload request, so later calls in the same scene do nothing.
        /// StartLevel clears it.
        /// </summary>
        bool b_loadScene = false;
        int m_counterPush;
        bool b_oneTime = true;

        public override void LevelConditionToFinish()
        {
            
        }

        public override void LevelFinish()
        {
            // Also stops the tilt check in Update, since both use this flag.
            b_levelFinished = true;
            l_spritesOff.ForEach(p => p.DOFade(0, 0.5f));
            // Null or destroyed entries are skipped.
            l_colliderOff.ForEach(p => { if (p != null) p.enabled = false; });
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // TrueForAll returns true on an empty list, so with no bricks assigned the door
            // collider turns on at the first check.
            if(l_level90BrickInfo.TrueForAll(p => p.b_isDestroyed))
            {
                m_doorCollider.enabled = true;
            }
        }

        public override void LoadNextLevel()
        {
            if(b_loadScene == false)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // The target scene name is "Level" followed by currentNameScene + 1.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if(b_loadScene == false)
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
            // Drops the components cached by the last tap. The obj argument is not used.
            if (m_level90BrickInfo != null)
                m_level90BrickInfo = null;
            if (m_level90DoorInfo != null)
                m_level90DoorInfo = null;
        }

        public override void StartLevel()
        {
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
           
        }

        Level90BrickInfo m_level90BrickInfo = null;
        Level90DoorInfo m_level90DoorInfo = null;

        /// <summary>
        /// A tapped object may carry a brick component, a door component or both. Each one found
        /// plays sound 26, shakes the camera and acts.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
            m_level90BrickInfo = obj.GetComponent<Level90BrickInfo>();
            m_level90DoorInfo = obj.GetComponent<Level90DoorInfo>();

            if (m_level90BrickInfo != null)
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayMainSound(26);
                m_cameraShaker.b_shouldShake = true;
                m_level90BrickInfo.f_BreakBricks();
                // Re-checks after every break whether all bricks are now destroyed.
                LevelImplementation();
               
            }

            if(m_level90DoorInfo != null)
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayMainSound(26);
                m_cameraShaker.b_shouldShake = true;
                m_level90DoorInfo.f_BrokeDoor();
              
            }
        }

        Vector3 m_accelerationVec;
        bool b_levelFinished;
        float m_accelerationZ;

        void Update()
        {
            if(b_levelFinished == false)
            {
                m_accelerationVec = Input.acceleration;
                // Rounding to one decimal means that 0.86 becomes 0.9 and passes, while 0.84
                // becomes 0.8 and does not.
                m_accelerationZ = (float)System.Math.Round(m_accelerationVec.z, 1);

                if(m_accelerationZ > 0.8f)
                {
                    // Setting the flag makes the hammer reveal happen only once.
                    b_levelFinished = true;
                    m_hammerUp.enabled = false;
                    m_hammerDown.enabled = true;
                    m_hammerInventory.enabled = true;
                }
            }
        }

        /// <summary>
        /// Hides the first brick and turns on the colliders that only become tappable after the
        /// hammer is used.
        /// </summary>
        public void f_HammerUse()
        {
            if (SoundController.Instance != null)
                SoundController.Instance.PlayMainSound(26);
            m_cameraShaker.b_shouldShake = true;
            m_brick1.enabled = false;
            l_collidersOnWhenUseHammer.ForEach(p => p.enabled = true);
        }

        /// <summary>
        /// Hides the dropped hammer sprite when the hammer is taken.
        /// </summary>
        public void f_PickUpHammer()
        {
            m_hammerDown.enabled = false;
        }
    }
}
