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
        private Vector2[] swipeVector = new[] { new Vector2(0, 0), new Vector2(0, 0) };

        private void Update()
        {
            nbTouches = Input.touchCount;
            if (nbTouches > 0)
            {
                // At most two touches are handled, limited by Direction.Length. All the arrays are
                // indexed by touch index.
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
                                // Objects are appended in the order touches begin, and Ended reads
                                // them by touch index i. This expects the two orders to match.
                                m_SwipedObj.Add(hit.collider.gameObject);
                            }
                            break;
                        case TouchPhase.Moved:
                            break;
                        case TouchPhase.Ended:
                            // The swipe vector is start minus end, so a negative x means the
                            // finger moved right. A start of 100 and an end of 150 gives -50,
                            // which is past 20 px, so it reads as Right.
                            swipeVector[i] = m_touchPositionOne[i] - touch.position;

                            if (Mathf.Abs(swipeVector[i].x) > swipeResistanceX)
                                Direction[i] |= (swipeVector[i].x < 0) ? SwipeDirection.Right : SwipeDirection.Left;

                            if (m_SwipedObj.Count > 0) 
                            {
                                // When there are fewer objects than touches, indexing by i throws,
                                // and that touch's swipe is skipped.
                                try
                                {
                                    if (m_SwipedObj[i] != null)
                                    {
                                        if (SoundController.Instance != null)
                                        {
                                            SoundController.Instance.PlayOtherSound(OtherSound.Swipe);
                                        }

                                        levelController.f_SwipeFirstObj(m_SwipedObj[i], m_SwipedObj.Count);

                                        // Removal waits 0.1 s after the swipe is handled.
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

            // nbTouches comes from the latest Update. With no touches left, any remaining entries
            // are dropped.
            if (nbTouches == 0)
                m_SwipedObj.Clear();
        }
    }
}
