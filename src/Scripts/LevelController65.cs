/*
 * Runs a puzzle in which rocks, each carrying a Level65ButtonInfo, are dragged onto points that
 * carry Level65PointInfo. TapSwipedObject picks a rock up: it removes the rock from its point's
 * list, clears that point's b_isWin and raises the rock's draw order. ResetSwipedObject then drops
 * that same rock. It snaps the rock to the nearest place, makes every button re-run CheckPosition,
 * restores the draw order and checks whether every point is won, which disables colliders and
 * opens the door. The two drag calls share m_level65ButtonInfo, so a release without an earlier
 * pick-up does nothing. Scene loading uses the same b_loadScene guard as the other level
 * controllers.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class LevelController65 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        
        public List<GameObject> l_points = new List<GameObject>();
        [SerializeField] private List<Level65PointInfo> l_pointInfo = new List<Level65PointInfo>();
        [SerializeField] private List<BoxCollider2D> l_collidersOff = new List<BoxCollider2D>();
        [SerializeField] private List<Level65ButtonInfo> l_level65BtnInfo = new List<Level65ButtonInfo>();
        #region Override Methods

        public override void LevelConditionToFinish()
        {
            // TrueForAll returns true on an empty list, so with no l_pointInfo entries the level
            // finishes on the first check.
            if(l_pointInfo.TrueForAll(p => p.b_isWin == true))
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            l_collidersOff.ForEach(p => p.enabled = false);
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {

        }

        private bool b_loadScene;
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
        #endregion

        /// <summary>
        /// Holds the rock picked up by TapSwipedObject until ResetSwipedObject drops it. Between
        /// drags it is null.
        /// </summary>
        Level65ButtonInfo m_level65ButtonInfo;
        public override void TapSwipedObject(GameObject obj)
        {
            m_level65ButtonInfo = obj.GetComponent<Level65ButtonInfo>();
            if(m_level65ButtonInfo != null)
            {
                if (m_level65ButtonInfo.m_level65PointInfo != null)
                {
                    // Remove takes out only the first matching entry, and the Contains check keeps
                    // a rock that is not listed from being looked for again.
                    if (m_level65ButtonInfo.m_level65PointInfo.l_level65ButtonInfo.Count > 0 && m_level65ButtonInfo.m_level65PointInfo.l_level65ButtonInfo.Contains(m_level65ButtonInfo))
                    {
                        m_level65ButtonInfo.m_level65PointInfo.l_level65ButtonInfo.Remove(m_level65ButtonInfo);
                    }

                    // The point loses its win state even when the rock was not in its list.
                    m_level65ButtonInfo.m_level65PointInfo.b_isWin = false;
                }
                // While dragged, the rock draws at 20, one order above its top stone at 19.
                m_level65ButtonInfo.m_rockSpriteRend.sortingOrder = 20;
                m_level65ButtonInfo.m_stoneTopSpriteRend.sortingOrder = 19;
            }
        }

        public override void ResetSwipedObject(GameObject obj)
        {
            // When no rock was picked up, this does nothing: no sound, snap or finish check.
            if(m_level65ButtonInfo != null)
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(16);
                }
                m_level65ButtonInfo.f_MoveObjectToNearest();

                // Every button, not only the moved one, runs CheckPosition. This happens before
                // LevelConditionToFinish reads the b_isWin flags.
                for (int i = 0; i < l_level65BtnInfo.Count; i++)
                {
                    l_level65BtnInfo[i].CheckPosition();
                }
                // Puts back the sorting orders the rock keeps for rest, undoing the 20 and 19 set
                // in TapSwipedObject.
                m_level65ButtonInfo.m_rockSpriteRend.sortingOrder = m_level65ButtonInfo.m_layerOrderRock;
                m_level65ButtonInfo.m_stoneTopSpriteRend.sortingOrder = m_level65ButtonInfo.m_layerOrderTopStone;
                LevelConditionToFinish();
                // Cleared so that a second release without a new pick-up is ignored.
                m_level65ButtonInfo = null;
            }
        }
        
        /// <summary>
        /// Scans the list once and keeps the closest object. Because the comparison is strict, ties
        /// go to the earlier entry: distances 3, 1, 1 return the second object. An empty list fails
        /// at index 0, and the first element is compared with itself, which changes nothing.
        /// </summary>
        public GameObject GetNearestGameObject(GameObject source, List<GameObject> otherObjects)
        {
            GameObject nearestObject = otherObjects[0];
            float minDistance = Vector3.Distance(source.transform.position, otherObjects[0].transform.position);
            foreach (GameObject currentObject in otherObjects)
            {
                float distance = Vector3.Distance(source.transform.position, currentObject.transform.position);
                if (distance < minDistance)
                {
                    nearestObject = currentObject;
                    minDistance = distance;
                }
            }

            return nearestObject;
        }
    }
}
