/*
 * Lets up to two fingers each drag a collider tagged MoveSwipedObject, with one slot per finger in
 * movedSwipedObject and mouseOffset, indexed by the touch fingerId. On Began it raycasts the touch
 * into 2D physics, stores the hit object and its grab offset, and passes the object to
 * levelController.TapSwipedObject. On Moved, MovingSwipeObj moves it along one axis within
 * optional limits. On Ended or Canceled it clamps the object's vertical position, calls
 * levelController.ResetSwipedObject and empties the slot. FTouch runs every frame from Update, and
 * levelController must be assigned before the first grab.
 */
using UnityEngine;

namespace DraleRa
{
    public class Level87TouchContrller : MonoBehaviour
    {
        /// <summary>
        /// Per-finger held objects; Start replaces this with a two-slot array, and a null slot
        /// means that finger holds nothing.
        /// </summary>
        [HideInInspector] public GameObject[] movedSwipedObject;
        /// <summary>
        /// Receives TapSwipedObject on each grab and ResetSwipedObject on each release.
        /// </summary>
        public ILevelController levelController;
        //move swipe obj
        [Header("Поля для движения объекта свайпом в определенные стороны")]
        [Tooltip("Нужно ли использовать")]
        public bool moveSwipeObjBool;
        [Tooltip("Если нужно максимум подстроить по ширине телефона")]
        public bool isMaxChange;
        /// <summary>
        /// MovingSwipeObj checks this before moveUpDownSwipe, so with both set only horizontal
        /// movement happens.
        /// </summary>
        [Tooltip("Двигаем объект только по горизонтали")]
        public bool moveLeftRightSwipe;
        /// <summary>
        /// Compared with the touch's screen x in pixels, not with a world position; 0 switches off
        /// the whole screen window, so xPositionFreezeSwipeMax is read only while this is nonzero.
        /// </summary>
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по Х(работает при включенном moveSwipeObj)")]
        public float xPositionFreezeSwipeMin = 0;
        [Tooltip("Не позволяет двигает предмет выше указанного значения по Х(работает при включенном moveSwipeObj)")]
        public float xPositionFreezeSwipeMax = 0;
        [Tooltip("Двигаем объект только по Вертикали")]
        public bool moveUpDownSwipe;
        /// <summary>
        /// Screen-pixel y window, used the same way as the x window; 0 switches off both y screen
        /// limits.
        /// </summary>
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по У в зависимости от Экрана(работает при включенном moveSwipeObj)")]
        public float yPositionFreezeSwipeMin = 0;
        [Tooltip("Не позволяет двигает предмет выше указанного значения по У в зависимости от Экрана(работает при включенном moveSwipeObj)")]
        public float yPositionFreezeSwipeMax = 0;
        /// <summary>
        /// Compared with the object's local y while dragging and on release; 0 switches off this
        /// clamp, so yPositionObjMax is only used while this is nonzero.
        /// </summary>
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по У в зависимости от положения объекта(работает при включенном moveSwipeObj)")]
        public float yPositionObjMin = 0;
        [Tooltip("Не позволяет двигает предмет выше указанного значения по У в зависимости от положения объекта(работает при включенном moveSwipeObj)")]
        public float yPositionObjMax = 0;
        /// <summary>
        /// Offset from the hit point to the object's local position, so the object keeps its grab
        /// point instead of jumping its origin under the finger; e.g. an object at x 2 grabbed at x
        /// 1.5 gets offset 0.5, and a finger at x 3 puts it at 3.5.
        /// </summary>
        private Vector3[] mouseOffset = new Vector3[2];
        /// <summary>
        /// Shared by both fingers and set back to true on every release, so the first move of the
        /// next drag is logged once.
        /// </summary>
        private bool b_oneTime = true;

        private void Start()
        {
            // Two slots to match mouseOffset, so only fingerIds 0 and 1 can drag at the same time.
            movedSwipedObject = new GameObject[2];

            print("movedSwipedObject.Count " + movedSwipedObject.Length); //2
            print(movedSwipedObject[0]); //null
            print(movedSwipedObject[1]); //null
        }

        void Update()
        {
            FTouch();
        }
        public void FTouch()
        {
            // Only frames with one or two touches are processed; with three or more, nothing runs
            // in that frame, including release phases.
            if (Input.touchCount > 0 && Input.touchCount < 3)
            {
                //работа с множеством касаний
                for (int t = 0; t < Input.touchCount; t++)
                {
                    //одно касание
                    Touch touch = Input.GetTouch(t);
                    int i = touch.fingerId; //ячейка предмета - fingerId пальца: номер касания сдвигается, когда отпущен другой палец
                    // Skips fingerIds 2 and higher, which would be outside both two-element
                    // arrays.
                    if (i >= movedSwipedObject.Length) continue;

                    switch (touch.phase)
                    {
                        case TouchPhase.Began:
                            // Camera.main must exist; Physics2D.Raycast returns the first 2D
                            // collider along the ray from the camera through the touch point.
                            Ray ray = Camera.main.ScreenPointToRay(touch.position);
                            RaycastHit2D hit = Physics2D.Raycast(ray.origin, ray.direction);
                            // A RaycastHit2D converts to false when nothing was hit, so
                            // hit.collider is only read on a real hit.
                            if (hit && hit.collider.CompareTag("MoveSwipedObject") && moveSwipeObjBool == true)
                            {
                                try
                                {
                                    // The sound is optional and is played only when a
                                    // SoundController instance exists.
                                    if (SoundController.Instance != null)
                                    {
                                        SoundController.Instance.PlayOtherSound(8);
                                    }
                                    movedSwipedObject[i] = hit.collider.gameObject;
                                    // Stored per finger in the same slot as the object, so each
                                    // finger keeps its own grab point.
                                    mouseOffset[i] = hit.transform.localPosition - (Vector3)hit.point;

                                    if (movedSwipedObject[i] == null)
                                    {
                                        print("movedSwipedObject[i] == NULL" + movedSwipedObject[i]);
                                    }
                                    else
                                    {
                                        print("movedSwipedObject[i] name" + movedSwipedObject[i].name);
                                    }
                                    // The level controller decides what the object means;
                                    // LevelController87, for example, checks it for rope or wheel
                                    // components.
                                    levelController.TapSwipedObject(movedSwipedObject[i]);
                                }
                                catch (System.ArgumentOutOfRangeException e)
                                {
                                    print(e);
                                }
                            }
                            break;
                        case TouchPhase.Moved: //Движение

                            if (movedSwipedObject.Length > 0)
                            {
                                // Only a finger whose touch began on a draggable object has a
                                // filled slot, so moves of other fingers do nothing.
                                if (movedSwipedObject[i] != null&&moveSwipeObjBool == true)
                                {
                                    MovingSwipeObj(touch.position, i);
                                }
                            }
                            break;
                        case TouchPhase.Ended:
                            // Re-arms the first-move log in MovingSwipeObj for the next drag.
                            b_oneTime = true;
                            //try - чтобы обработать случай если в Длине массива и пользователем закроет сцену
                            try
                            {
                                //удаляем предмет если не ставится в inventory
                                if (moveSwipeObjBool == true && movedSwipedObject.Length > 0)
                                {
                                    if (movedSwipedObject[i] != null)
                                    {
                                        // On release, an object outside [yPositionObjMin,
                                        // yPositionObjMax] is put 0.05 inside the limit and its z
                                        // is set to 0; e.g. with min -3, a drop at -3.4 ends at
                                        // -2.95.
                                        if (yPositionObjMin != 0)
                                        {
                                            if (movedSwipedObject[i].transform.localPosition.y < yPositionObjMin)
                                            {
                                                movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                                            yPositionObjMin + 0.05f, 0);
                                            }
                                            if (movedSwipedObject[i].transform.localPosition.y > yPositionObjMax)
                                            {
                                                movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                                        yPositionObjMax - 0.05f, 0);
                                            }
                                        }
                                        // Called before the slot is cleared, so the controller
                                        // still gets the released object.
                                        levelController.ResetSwipedObject(movedSwipedObject[i]);
                                        movedSwipedObject[i] = null;
                                    }

                                }
                            }
                            catch (System.ArgumentOutOfRangeException e)
                            {
                                print(e);
                            }
                            break;
                        case TouchPhase.Canceled:
                            // Handled the same as Ended, so a cancelled touch also clamps, reports
                            // and frees its slot.
                            b_oneTime = true;
                            //try - чтобы обработать случай если в Длине массива и пользователем закроет сцену
                            try
                            {
                                //удаляем предмет если не ставится в inventory
                                if (moveSwipeObjBool == true && movedSwipedObject.Length > 0)
                                {
                                    if (movedSwipedObject[i] != null)
                                    {
                                        if (yPositionObjMin != 0)
                                        {
                                            if (movedSwipedObject[i].transform.localPosition.y < yPositionObjMin)
                                            {
                                                movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                                            yPositionObjMin + 0.05f, 0);
                                            }
                                            if (movedSwipedObject[i].transform.localPosition.y > yPositionObjMax)
                                            {
                                                movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                                        yPositionObjMax - 0.05f, 0);
                                            }
                                        }
                                        levelController.ResetSwipedObject(movedSwipedObject[i]);
                                        movedSwipedObject[i] = null;
                                    }

                                }
                            }
                            catch (System.ArgumentOutOfRangeException e)
                            {
                                print(e);
                            }

                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Moves the object in slot i toward the touch at screen point vect; the caller has already
        /// checked that the slot is not null.
        /// </summary>
        private void MovingSwipeObj(Vector3 vect, int i)
        {
            if (b_oneTime == true)
            {
                b_oneTime = false;
                print("We moving " + movedSwipedObject[i].name);
            }

            // The x and y of ray.origin are used as the finger's world position; the ray's
            // direction and z are not used.
            var ray = Camera.main.ScreenPointToRay(vect);

            float MouseY = ray.origin.y;
            float MouseX = ray.origin.x;

            //move objs
            if (moveLeftRightSwipe == true)
            {
                // With a nonzero min, the object follows only while the touch x is strictly
                // between min and max, and otherwise stays where it is for that frame; e.g. min
                // 100 and max 900 ignore a finger at x 950.
                if (xPositionFreezeSwipeMin != 0)
                {
                    if (vect.x > xPositionFreezeSwipeMin)
                    {
                        if (vect.x < xPositionFreezeSwipeMax)
                        {
                            // Assigning a Vector2 to localPosition sets z to 0 through the
                            // implicit conversion, while y is kept.
                            Vector2 MoveSwipeMouse = new Vector2(MouseX + mouseOffset[i].x, movedSwipedObject[i].transform.localPosition.y);
                            movedSwipedObject[i].transform.localPosition = MoveSwipeMouse;
                        }
                    }
                }
                else
                {
                    Vector2 MoveSwipeMouse = new Vector2(MouseX + mouseOffset[i].x, movedSwipedObject[i].transform.localPosition.y);
                    movedSwipedObject[i].transform.localPosition = MoveSwipeMouse;
                }
            }
            else if (moveUpDownSwipe == true)
            {
                // Same strict screen window as the horizontal case, applied to the touch's y in
                // pixels.
                if (yPositionFreezeSwipeMin != 0)
                {
                    if (vect.y > yPositionFreezeSwipeMin)
                    {
                        if (vect.y < yPositionFreezeSwipeMax)
                        {
                            Vector2 MoveSwipeMouse = new Vector2(movedSwipedObject[i].transform.localPosition.x, MouseY + mouseOffset[i].y);
                            movedSwipedObject[i].transform.localPosition = MoveSwipeMouse;
                        }
                    }
                }
                else //когда мы не задаем минимальную позицию для Y
                {
                    // The object follows the finger only while its y is inside the inclusive
                    // range; if a move pushes it outside, the clamps below put it 0.05 back inside
                    // so it passes the range test next frame, e.g. with max 4 a move to 4.3
                    // becomes 3.95.
                    if (yPositionObjMin != 0)
                    {
                        if (movedSwipedObject[i].transform.localPosition.y <= yPositionObjMax &&
                            movedSwipedObject[i].transform.localPosition.y >= yPositionObjMin)
                        {
                            Vector2 MoveSwipeMouse = new Vector2(movedSwipedObject[i].transform.localPosition.x, MouseY + mouseOffset[i].y);
                            movedSwipedObject[i].transform.localPosition = MoveSwipeMouse;
                        }
                        //эта штука не дает предмету прилечь к краям
                        if (movedSwipedObject[i].transform.localPosition.y < yPositionObjMin)
                        {
                            movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                            yPositionObjMin + 0.05f, 0);
                        }
                        if (movedSwipedObject[i].transform.localPosition.y > yPositionObjMax)
                        {
                            movedSwipedObject[i].transform.localPosition = new Vector3(movedSwipedObject[i].transform.localPosition.x,
                        yPositionObjMax - 0.05f, 0);
                        }
                    }
                    else
                    {
                        // With no y limits set, the object follows the finger freely on y.
                        Vector2 MoveSwipeMouse = new Vector2(movedSwipedObject[i].transform.localPosition.x, MouseY + mouseOffset[i].y);
                        movedSwipedObject[i].transform.localPosition = MoveSwipeMouse;
                    }
                }
            }
        }
    }
}
