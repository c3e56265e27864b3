/*
 * Tracks up to two touches and lets the player drag two door objects sideways. When a touch
 * begins, a 2D raycast records the collider under that finger, or null if nothing was hit. Each
 * move frame turns the finger's movement into a swipe direction, and the recorded object follows
 * the finger's world x when it is the matching door. When any touch ends, all swipe state is
 * cleared and the level controller is asked to check its finish condition.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    public class SwipeController : MonoBehaviour
    {
        /// <summary>
        /// Read only when a touch ends: LevelConditionToFinish is called for as long as
        /// levelFinishBool is false.
        /// </summary>
        public LevelController13 levelController;
        /// <summary>
        /// Gets one entry for each began touch, in order, with null for a miss. Move frames read
        /// entry i by touch index, so entries line up with fingers only when the touches began in
        /// index order. Any ended or canceled touch clears the list.
        /// </summary>
        public List<GameObject> tapObjects = new List<GameObject>();
        public SwipeDirection[] Direction = new SwipeDirection[2];
        private Vector3[] touchPosition = new Vector3[2];
        float swipeResistanceX = 20.0f;
        float swipeResistanceY = 30.0f;
        /// <summary>
        /// Gates the horizontal and vertical checks for each touch; the code here only ever sets
        /// them to true.
        /// </summary>
        bool[] canChangeDirectionX = new bool[] { true, true };
        bool[] canChangeDirectionY = new bool[] { true, true };
        /// <summary>
        /// Normalized movement of each touch in its latest move frame; reset to zero when a touch
        /// ends.
        /// </summary>
        public Vector2[] direction = new Vector2[] { new Vector2(0f, 0f), new Vector2(0f, 0f) };
        Vector2[] deltaSwipe = new Vector2[2];
        private int numOfTouches;

        void Update()
        {
            if (Input.touchCount > 0)
            {
                // Caps touch handling at the array size of two, so with three fingers on screen
                // the third is ignored.
                int touchCount = Mathf.Min(Input.touchCount, touchPosition.Length);
                if (touchCount == 2)
                {
                    // Once two touches have been seen this stays 2; it is only passed on to
                    // MoveUpdateObject.
                    numOfTouches = 2;
                }
                if (touchCount > 0)
                {
                    // Handle finger movements based on touch phase.
                    for (int i = 0; i < touchCount; i++)
                    {
                        Touch touch = Input.GetTouch(i);
                        switch (touch.phase)
                        {
                            case TouchPhase.Began:

                                touchPosition[i] = touch.position;
                                Direction[i] = SwipeDirection.None;
                                Ray mouseRay = Camera.main.ScreenPointToRay(touchPosition[i]);
                                // The 2D raycast starts at the ray origin in world space, so it
                                // finds the collider under the finger.
                                RaycastHit2D hitInfo2D = Physics2D.Raycast(mouseRay.origin, mouseRay.direction);
                                if (hitInfo2D)
                                {
                                    tapObjects.Add(hitInfo2D.collider.gameObject);
                                    if (hitInfo2D.collider.CompareTag("QuestObject"))
                                    {

                                    }
                                }
                                else
                                {
                                    tapObjects.Add(null);
                                }

                                break;

                            case TouchPhase.Moved:

                                // Because the vector is normalized, a 0.9 threshold accepts motion
                                // within about 26 degrees of an axis, and x is tested before y. A
                                // delta of (10, 3) gives (0.958, 0.287), which is Right. A delta
                                // of (5, 5) gives (0.707, 0.707), which passes no test, so
                                // Direction keeps its previous value.
                                direction[i] = Input.touches[i].deltaPosition.normalized;

                                if ((direction[i].x > 0.9f) && canChangeDirectionX[i])
                                {
                                    Direction[i] = SwipeDirection.Right;
                                }
                                else if ((direction[i].x < -0.9f) && canChangeDirectionX[i])
                                {
                                    Direction[i] = SwipeDirection.Left;
                                }
                                else if ((direction[i].y > 0.9f) && canChangeDirectionY[i])
                                {
                                    Direction[i] = SwipeDirection.Up;
                                }
                                else if ((direction[i].y < -0.9f) && canChangeDirectionY[i])
                                {
                                    Direction[i] = SwipeDirection.Down;
                                }

                                if ((tapObjects.Count > i) && (tapObjects[i] != null))
                                {
                                    float[] x = new float[2];
                                    Ray[] mouseRayMove = new Ray[2];
                                    mouseRayMove[i] = GenerateMouseRay(i);
                                    // The finger's world x becomes the object's new local x, its
                                    // local y is kept and z is set to zero, so the object only
                                    // slides horizontally.
                                    x[i] = mouseRayMove[i].origin.x;
                                    Vector3 pos = new Vector3(x[i], tapObjects[i].transform.localPosition.y, 0.0f);
                                    // No movement happens until a direction has been classified
                                    // for this touch.
                                    if (Direction[i] != SwipeDirection.None)
                                        MoveUpdateObject(i, numOfTouches, pos);
                                }

                                break;
                            case TouchPhase.Ended:

                                // One finger lifting resets the state of both touches, not only
                                // its own.
                                tapObjects.Clear();
                                direction = new Vector2[] { new Vector2(0f, 0f), new Vector2(0f, 0f) };

                                for (int x = 0; x < canChangeDirectionX.Length; x++)
                                {
                                    canChangeDirectionX[x] = true;
                                    canChangeDirectionY[x] = true;
                                }

                                for (int x = 0; x < Direction.Length; x++)
                                {
                                    Direction[x] = SwipeDirection.None;
                                }

                                if (!levelController.levelFinishBool)
                                {
                                    levelController.LevelConditionToFinish();
                                }

                                break;

                            case TouchPhase.Canceled:

                                tapObjects.Clear();
                                // A cancel clears only the tap list; Direction and the flags stay
                                // until the next touch begins.
                                print("Touch index " + touch.fingerId + " cancelled");
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves only "RightDoor" on a Right swipe and only "LeftDoor" on a Left swipe. The finger
        /// must also be past a dead zone around the screen centre: 110 px on screens narrower than
        /// 810 px and 160 px otherwise. For example, at width 1080 the centre is 540 (integer
        /// division), so the right door moves only while the finger's x is above 700.
        /// </summary>
        private void MoveUpdateObject(int touchIndex, int touchCount, Vector3 pos)
        {
            if (Direction[touchIndex] == SwipeDirection.Right)
            {
                if (Screen.width < 810f)
                {
                    if (tapObjects[touchIndex].name == "RightDoor")
                    {
                        if (Input.touches[touchIndex].position.x > Screen.width / 2 + 110f)
                        {
                            // Keeps the right door at local x of 1 or more, so dragging cannot
                            // pull it past that edge.
                            if (pos.x < 1f)
                            {
                                pos.x = 1f;
                            }

                            tapObjects[touchIndex].transform.localPosition = pos;
                        }
                    }
                }
                else
                {
                    if (tapObjects[touchIndex].name == "RightDoor")
                    {
                        if (Input.touches[touchIndex].position.x > Screen.width / 2 + 160f)
                        {
                            if (pos.x < 1f)
                            {
                                pos.x = 1f;
                            }

                            tapObjects[touchIndex].transform.localPosition = pos;
                        }
                    }
                }
            }

            if (Direction[touchIndex] == SwipeDirection.Left)
            {
                if (Screen.width < 810f)
                {
                    if (tapObjects[touchIndex].name == "LeftDoor")
                    {
                        if (Input.touches[touchIndex].position.x < Screen.width / 2 - 110f)
                        {
                            // The mirror of the right door: local x stays at -1 or less.
                            if (pos.x > -1f)
                            {
                                pos.x = -1f;
                            }

                            tapObjects[touchIndex].transform.localPosition = pos;
                        }
                    }
                }
                else
                {
                    if (tapObjects[touchIndex].name == "LeftDoor")
                    {
                        if (Input.touches[touchIndex].position.x < ((Screen.width / 2) - 160f))
                        {
                            if (pos.x > -1f)
                            {
                                pos.x = -1f;
                            }

                            tapObjects[touchIndex].transform.localPosition = pos;
                        }
                    }
                }
            }
        }

        private Ray GenerateMouseRay(int touchIndex)
        {
            // Puts the touch point at the camera's far and near clip distances and converts both
            // to world space; the ray runs from the near point toward the far point. It needs
            // Camera.main to exist.
            Vector3 mousePosFar = new Vector3(Input.touches[touchIndex].position.x, Input.touches[touchIndex].position.y, Camera.main.farClipPlane);
            Vector3 mousePosNear = new Vector3(Input.touches[touchIndex].position.x, Input.touches[touchIndex].position.y, Camera.main.nearClipPlane);

            Vector3 mousePosF = Camera.main.ScreenToWorldPoint(mousePosFar);
            Vector3 mousePosN = Camera.main.ScreenToWorldPoint(mousePosNear);

            return new Ray(mousePosN, mousePosF - mousePosN);
        }
    }
}
