/*
 * Runs a toggle puzzle. At load, a set of marker points is shuffled and each tappable item is
 * placed on one. Every tap then flips the tapped item's isActive flag and its child highlight
 * sprite. Once every item in zlist is active, the level hides a group of static sprites, shows the
 * quest sprites, locks the items and opens the door. A single flag lets only the first of
 * LoadNextLevel or ReloadLevel load a scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController37 : ILevelController
    {
        public List<Level37ButtonInfo> zlist = new List<Level37ButtonInfo>();
        public List<Transform> zPointsList = new List<Transform>();
        [SerializeField]
        private List<SpriteRenderer> l_staticObjs = new List<SpriteRenderer>();
        [SerializeField]
        private List<SpriteRenderer> l_questObjs = new List<SpriteRenderer>();

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        private bool b_loadScene;

        private void Awake()
        {
            // Shuffling first means item i lands on a random point each run. zPointsList needs at
            // least as many entries as zlist, or the indexing below goes out of range.
            SortList(zPointsList);

            for (int i = 0; i < zlist.Count; i++)
            {
                zlist[i].transform.localPosition = zPointsList[i].transform.localPosition;
                zlist[i].transform.localRotation = zPointsList[i].transform.localRotation;
            }
        }

        public override void LevelConditionToFinish()
        {
            // Each tap re-checks the whole list, so an item toggled back off keeps the door
            // closed. An empty zlist counts as finished, since TrueForAll is true when there are
            // no elements.
            if (zlist.TrueForAll(p => p.isActive))
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            l_staticObjs.ForEach(delegate (SpriteRenderer p)
            {
                p.enabled = false;
                // The collider is looked up on the sprite's object or its parents, so the hidden
                // static objects also stop receiving taps.
                p.GetComponentInParent<PolygonCollider2D>().enabled = false;
            });

            l_questObjs.ForEach(delegate (SpriteRenderer p)
            {
                p.enabled = true;
            });

            zlist.ForEach(delegate (Level37ButtonInfo p)
            {
                // With their colliders off, the items can no longer be toggled once the puzzle is
                // solved.
                p.GetComponent<BoxCollider2D>().enabled = false;
            });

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

        }

        public override void StartLevel()
        {

        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            // The highlight is the child named ShowLightObj. Its enabled state flips on each tap
            // based on isVisible, which Unity sets only while some camera renders the sprite.
            SpriteRenderer sprite = obj.transform.Find("ShowLightObj").GetComponent<SpriteRenderer>();

            if (sprite != null)
            {
                if (sprite.isVisible)
                {
                    sprite.enabled = false;
                }
                else
                {
                    sprite.enabled = true;
                }
            }

            // The tapped object's own sprite is switched on for every tap and is never turned off
            // here.
            obj.GetComponent<SpriteRenderer>().enabled = true;

            if (obj.GetComponent<Level37ButtonInfo>())
            {
                // This is a toggle, so two taps on the same item return it to inactive.
                if (!obj.GetComponent<Level37ButtonInfo>().isActive)
                {
                    obj.GetComponent<Level37ButtonInfo>().isActive = true;
                }
                else
                {
                    obj.GetComponent<Level37ButtonInfo>().isActive = false;
                }
            }

            LevelConditionToFinish();
        }

        private void SortList(List<Transform> A)
        {
            System.Random rng = new System.Random();
            // Each pass takes the element at index t out and reinserts it at a random index in the
            // shortened list. An element can be moved more than once, and the count stays the
            // same.
            for (int t = 0; t < A.Count; t++)
            {
                Transform tmp = A[t];
                A.RemoveAt(t);
                A.Insert(rng.Next(A.Count), tmp);
            }
        }

        private IEnumerator ShowZ(SpriteRenderer sprite)
        {
            sprite.DOFade(1f, 0.15f);

            yield return new WaitForSeconds(0.2f);

            sprite.DOFade(0f, 2.5f);
        }
    }
}
