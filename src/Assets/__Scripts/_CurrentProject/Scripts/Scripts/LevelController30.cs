/*
 * Controls a level where the player swipes movable objects sideways by two units, between local x
 * positions -2, 0 and 2, and hidden keys appear one at a time in a fixed order. Swiping an object
 * named ItemToInventory, ItemToInventory1 or ItemToInventory2 marks the first, second or third key
 * as found. Those three flags, reset in StartLevel, decide which key the next swipe may reveal.
 * LevelFinish disables the listed colliders and opens the door, and LoadNextLevel and ReloadLevel
 * share one load-once guard.
 */
using System;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;


namespace DraleRa {
    public class LevelController30 : ILevelController {

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        /// <summary>
        /// Entries 0, 1 and 2 are the first, second and third key; null or destroyed entries are
        /// skipped wherever the list is read.
        /// </summary>
        public List<GameObject> keys = new List<GameObject>();
        public DataController dataController;

        /// <summary>
        /// True while the key is still to be found; each flag is cleared by a swipe on the matching
        /// named item.
        /// </summary>
        bool firstKeyToFind = true;
        bool secondKeyToFind = true;
        bool thirdKeyToFind = true;
        public List<Collider2D> colliderOffList = new List<Collider2D>();

        /// <summary>
        /// Set by the first call of LoadNextLevel or ReloadLevel; later calls of either do nothing.
        /// </summary>
        private bool b_loadScene;
        #region Implemented abstracts

        public override void LevelConditionToFinish () {

        }
        public override void LevelFinish () {
            // Every collider in colliderOffList is disabled before the door opens, so those
            // objects stop reacting to touch.
            colliderOffList.ForEach(p => p.enabled = false);
            doorController.OpenDoor();
        }
        public override void LevelImplementation () {

        }
        public override void LoadNextLevel () {

            if (!b_loadScene) {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = String.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }
        public override void ReloadLevel () {
            if (!b_loadScene) {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = String.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose () {
        }
        public override void ResetObject (GameObject obj) {

        }

        public override void StartLevel () {
            firstKeyToFind = true;
            secondKeyToFind = true;
            thirdKeyToFind = true;
        }

        public override void SwipeObject (GameObject obj) {
            if (obj != null) {
                // Key flags are updated whatever the swipe direction, before the movement logic
                // below runs for the same object.
                if (obj.name == "ItemToInventory") {
                    firstKeyToFind = false;
                }else if(obj.name == "ItemToInventory1"){
                    secondKeyToFind = false;
                }else if(obj.name == "ItemToInventory2"){
                    thirdKeyToFind = false;
                }
                // All keys are hidden first, so afterwards at most the one key chosen below is
                // visible.
                if (touchController.IsSwiping (SwipeDirection.Left) || touchController.IsSwiping (SwipeDirection.LeftDown) || touchController.IsSwiping (SwipeDirection.LeftUp)) {
                    keys.ForEach (p => {
                        if (p != null) {
                            p.SetActive (false);
                        }
                    });
                    // The Top object's collider stays off while it moves and is switched back on
                    // when the tween completes, so it cannot be swiped again mid-move.
                    if (obj.name == "Top") {
                        obj.GetComponent<BoxCollider2D> ().enabled = false;
                    }
                    // The test uses the position before the move. From x 0 the object lands at -2
                    // and key 0 shows; from x 2 it lands at 0, no key shows and the completion
                    // handler hides all keys; from -2 it does not move and key 0 shows.
                    if (firstKeyToFind) {
                        if (obj.transform.localPosition.x != 2f) {
                            if (keys[0] != null) {
                                keys[0].SetActive (true);
                            }
                        }
                    }
                    // The third key is revealed by a left swipe only after the first and second
                    // are found.
                    if (!firstKeyToFind && !secondKeyToFind && thirdKeyToFind) {
                        if (obj.transform.localPosition.x != 2f) {
                            if (keys[2] != null) {
                                keys[2].SetActive (true);
                            }
                        }
                    }
                    // -2 is the left limit; an object already there is not moved and only gets its
                    // collider back.
                    if (obj.transform.localPosition.x > -2f) {
                        
                        obj.transform.DOLocalMove (new Vector3 (obj.transform.localPosition.x - 2f, obj.transform.localPosition.y, 0f), 0.25f).OnComplete (() => {
                            obj.GetComponent<BoxCollider2D> ().enabled = true;
                            // Landing in the middle slot hides every key, so a key stays visible
                            // only with the object at an edge.
                            if (obj.transform.localPosition.x == 0f) {
                                keys.ForEach (p => {
                                    if (p != null) {
                                        p.SetActive (false);
                                    }
                                });
                            }
                        });
                    }else {
                        obj.GetComponent<BoxCollider2D> ().enabled = true;
                    }
                }

                if (touchController.IsSwiping (SwipeDirection.Right) || touchController.IsSwiping (SwipeDirection.RightDown) || touchController.IsSwiping (SwipeDirection.RightUp)) {

                    keys.ForEach (p => {
                        if (p != null) {
                            p.SetActive (false);
                        }
                    });
                    if (obj.name == "Top") {
                        obj.GetComponent<BoxCollider2D> ().enabled = false;
                    }
                    // The second key is revealed by a right swipe only after the first is found
                    // and before the second is; mirroring the left case, it shows when the object
                    // ends at x 2.
                    if (!firstKeyToFind && secondKeyToFind) {
                        if (obj.transform.localPosition.x != -2f) {
                            if (keys[1] != null) {
                                keys[1].SetActive (true);
                            }
                        }
                    }
                    // 2 is the right limit; an object already there is not moved and only gets its
                    // collider back.
                    if (obj.transform.localPosition.x < 2f) {
                        
                        obj.transform.DOLocalMove (new Vector3 (obj.transform.localPosition.x + 2f, obj.transform.localPosition.y, 0f), 0.25f).OnComplete (() => {
                            obj.GetComponent<BoxCollider2D> ().enabled = true;
                            // As for left swipes, ending at the middle slot hides all keys again.
                            if (obj.transform.localPosition.x == 0f) {
                                keys.ForEach (p => {
                                    if (p != null) {
                                        p.SetActive (false);
                                    }
                                });
                            }
                        });
                    }else {
                        obj.GetComponent<BoxCollider2D> ().enabled = true;
                    }
                }
            }
        }

        public override void TapObject (GameObject obj) {
        }

        #endregion


    }
}
