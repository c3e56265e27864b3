using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using DG.Tweening;

namespace DraleRa
{
    public class Level76MultiFinger : MonoBehaviour
    {
        [SerializeField]
        private LevelController76 levelController;

        private int nbTouches;
        public SwipeDirection[] Direction = new SwipeDirection[2];
        public List<GameObject> m_SwipedObj = new List<GameObject>(2);
        private float swipeResistanceX = 20.0f;

        private Vector2[]   m_touchPositionOne = new Vector2[2];
        private Vector2[] direction = new[] { new Vector2(0, 0), new Vector2(0, 0) };

        private void Update()
        {
            nbTouches = Input.touchCount;
            if (nbTouches > 0)
            {
                for (int i = 0; i < nbTouches && i < Direction.Length; i++)
                {
                    Touch touch = Input.GetTouch(i);
                    TouchPhase phase = touch.phase;
                    switch (phase)
                    {
                        case TouchPhase.Began:
                            m_touchPositionOne[i] = touch.position;
                            Direction[i] = SwipeDirection.None;

                            Ray ray = Camera.main.ScreenPointToRay(touch.position);

                            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
                            if (hit && hit.collider.CompareTag("SwipeObject"))
                            {
                                m_SwipedObj.Add(hit.collider.gameObject);
                            }
                            break;
                        case TouchPhase.Moved:
                            break;
                        case TouchPhase.Ended:
                            direction[i] = m_touchPositionOne[i] - touch.position;

                            if (Mathf.Abs(direction[i].x) > swipeResistanceX)
                                Direction[i] |= (direction[i].x < 0) ? SwipeDirection.Right : SwipeDirection.Left;

                            if (m_SwipedObj.Count > 0) 
                            {
                                try
                                {
                                    if (m_SwipedObj[i] != null)
                                    {
                                        if (SoundController.Instance != null)
                                        {
                                            SoundController.Instance.PlayOtherSound(OtherSound.Swipe);
                                        }

                                        levelController.f_SwipeFirstObj(m_SwipedObj[i], m_SwipedObj.Count);

                                        StartCoroutine(f_SetFirstObjToNull(i));

                                    }
                                }
                                catch (ArgumentOutOfRangeException){}

                                
                            }
                            break;
                    }
                }
            }
        }

        IEnumerator f_SetFirstObjToNull(int i)
        {
            yield return new WaitForSeconds(0.1f);
            try
            {
                m_SwipedObj.RemoveAt(i);
            }
            catch (ArgumentOutOfRangeException) { }

            if (nbTouches == 0)
                m_SwipedObj.Clear();
        }
    }

    public class Level76ObjInfo : MonoBehaviour
    {
        public SwipeDirection m_swipeDirection;
        [SerializeField]
        private Collider2D m_colliderOwn;

        public void f_SetColliderOff()
        {
            m_colliderOwn.enabled = false;
        }
    }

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

        private bool b_loadScene;

        // Level finished.
        public override void LevelConditionToFinish()
        {
        }

        // Functions for selecting, linking and handling the door to click and go to the next level.
        public override void LevelFinish()
        {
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
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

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

        public void f_SwipeFirstObj(GameObject obj, int count)
        {
            if (count == 2)
            {
                Level76ObjInfo o1 = m_level76MultiFinger.m_SwipedObj[0].GetComponent<Level76ObjInfo>();
                Level76ObjInfo o2 = m_level76MultiFinger.m_SwipedObj[1].GetComponent<Level76ObjInfo>();

                if (o1 != null && o2 != null)
                {
                    if (o1.m_swipeDirection == m_level76MultiFinger.Direction[0] && o2.m_swipeDirection == m_level76MultiFinger.Direction[1])
                    {
                        o1.f_SetColliderOff();
                        o2.f_SetColliderOff();
                        StartCoroutine("EnumFinish");
                    }
                }
            }
        }

        IEnumerator EnumFinish()
        {
            m_leftCircle.DOLocalMoveX(-3f, 1f);
            m_rightCircle.DOLocalMoveX(3f, 1f);
            yield return new WaitForSeconds(1f);

            m_chainUp.DOLocalMoveX(-1.9f, 1.5f);
            m_chainDown.DOLocalMoveX(0f, 1.5f);

            m_cissorsBack.DOLocalRotate(new Vector3(0f, 0f, 27f), 1.5f);
            m_cissorsUp.DOLocalRotate(new Vector3(0f, 0f, -27f), 1.5f);

            yield return new WaitForSeconds(1.5f);

            LevelFinish();
        }

    }
}
