/*
 * Counts completions reported by Level88RaqCollide objects in m_winCount. When
 * LevelConditionToFinish sees exactly 8, it disables listed colliders, fades listed sprites and
 * opens the door. Public hooks hide picked-up objects, move the two spiders with DOTween, add
 * m_nextSpray to the inventory and enable l_collidersOnAfterUseSpray. Scene loading works like
 * LevelController87, with b_loadScene letting only the first load or reload act.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController88 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public InventoryController m_inventoryController;
        [SerializeField] GameObject m_raqObjOff, m_sprayPbjOff;
        [SerializeField] InventoryKeyCollide m_nextSpray;
        [SerializeField] Transform m_spider1, m_spider2;
        [SerializeField] List<Collider2D> l_collidersOnAfterUseSpray = new List<Collider2D>();
        [SerializeField] List<Collider2D> l_collidersOff = new List<Collider2D>();
        [SerializeField] List<SpriteRenderer> l_spritesOff = new List<SpriteRenderer>();

        public int m_winCount = 0;

        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            // Equality is used, so the finish runs on the call that brings the count to exactly 8,
            // and later increments do not run it again.
            if (m_winCount == 8)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            // Null entries are skipped here, but every entry of l_spritesOff must be non-null for
            // its fade.
            l_collidersOff.ForEach(p=>
            { 
                if(p != null)
                p.enabled = false;   
            });

            l_spritesOff.ForEach(p => p.DOFade(0, 1.0f));

            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (b_loadScene == false)
            {
                b_loadScene = true;

                // The GameController whose time on level is logged and whose loader is called must
                // be on the same GameObject.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;

                LevelManager lvlManager = FindObjectOfType<LevelManager>();
                if (lvlManager)
                {

                    lvlManager.CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (b_loadScene == false)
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

        /// <summary>
        /// Only the load guard is reset; m_winCount keeps its value.
        /// </summary>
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

        public void f_PickUpRaq()
        {
            m_raqObjOff.SetActive(false);
        }

        public void f_PickUpSpray()
        {
            m_sprayPbjOff.SetActive(false);
        }

        public void f_AddNextSpray()
        {
            // Rotates the first spider over 0.25 s; only when that finishes does it move the
            // spider away, add m_nextSpray's sprite and component to the inventory, and destroy
            // that GameObject, which Unity removes at the end of the frame.
            m_spider1.DOLocalRotate(new Vector3(0, 0, 115), 0.25f).OnComplete(() =>
            {
                m_spider1.DOLocalMove(new Vector3(-7,-3,0), 1.0f);
                m_inventoryController.SetItemToInventory(m_nextSpray.GetComponent<SpriteRenderer>().sprite, m_nextSpray);
                Destroy(m_nextSpray.gameObject);
            });
        }

        public void f_RemoveLastSpider()
        {
            m_spider2.DOLocalRotate(new Vector3(0, 0, -82), 0.25f).OnComplete(() =>
            {
                m_spider2.DOLocalMove(new Vector3(-1, 8, 0), 1.0f);
            });
            // Enabled right away, not after the spider's tween finishes.
            l_collidersOnAfterUseSpray.ForEach(p => p.enabled = true);
        }
    }
}
