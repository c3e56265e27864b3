using System;
using System.Collections.Generic;
using UnityEngine;

namespace DraleRa
{
    /// <summary>
    /// Handles both mouse and touch input for a level. f_Click covers the mouse and FTouch covers
    /// touch, and each is meant to be called once per frame. A press picks an object by its tag.
    /// Holding moves, rotates or drags it according to the mode flags, and releasing hands it back
    /// to the level, inventory or stopka controller and clears the reference.
    /// </summary>
    public class TouchController : MonoBehaviour
    {
        [HideInInspector]
        public GameObject inventoryItem;
        [HideInInspector]
        public GameObject questItem;                // ссылка на объект, который зацепил лучь
        [HideInInspector]
        public GameObject swipeItem;                // ссылка на объект пересечения для свайпа
        public InventoryController inventoryController;     // ссылка на контроллер инвентаря
        public ILevelController levelController;            // ссылка на контроллер уровня
        public StopkaController stopkaController;           // Ссылка на контроллер уровня с стопкой карточек
        public SafeCrackerController safeCrackerController; // Ссылка на контроллер уровня с взламыванием сейфа
        public float speed;                         // Скорость свайпа
        [Tooltip("Не позволяет двигает предмет ниже указанного значения(работает при включенном Move Obj)")]
        public float yPositionFreeze;               // Не позволяет двигает предмет ниже указанного значения
        [Tooltip("Вращать по оси Y(при включенном rotateObj)")]
        public bool rotateY;
        public bool rotateObj;                      // Вращать объект
        public bool moveObj;                        // Двигать объект
        public bool swipeObj;                       // Можно свайпнуть
        public bool stopkaGame;                     // Игра со стопкой карточек вкл/выкл
        public bool safeCrackerGame;                // Игра с взламыванием сейфа
        public bool createAndMoveObject;            // Клонируем и двигаем предмет другим предметом
        private GameObject stopkaObj;               // Объект для игры со стопкой карточек
        public GameObject objToCreatePrefab;        // Префаб для клонирования для создания предмета нажатия
        private GameObject objToCreate;             // Объект для движения
        private bool _isRotating;                    // Условие вращения относительно оси
        private float baseAngle;                    // Изначальный угол объекта
        private Vector3 touchPosition;              // Позиция нажатия для свайпа
        [Header("Поля для движения объекта свайпом в определенные стороны")]
        [Tooltip("Нужно ли использовать")]
        public bool moveSwipeObjBool;
        [Tooltip("Если нужно максимум подстроить по ширине телефона")]
        public bool isMaxChange;
        [Tooltip("Двигаем объект только по горизонтали")]
        public bool moveLeftRightSwipe;
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по Х(работает при включенном moveSwipeObj)")]
        public float xPositionFreezeSwipeMin;         // Не позволяет двигает предмет ниже указанного значения
        [Tooltip("Не позволяет двигает предмет выше указанного значения по Х(работает при включенном moveSwipeObj)")]
        public float xPositionFreezeSwipeMax;         // Не позволяет двигает предмет выше указанного значения
        [Tooltip("Двигаем объект только по Вертикали")]
        public bool moveUpDownSwipe;
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по У в зависимости от Экрана(работает при включенном moveSwipeObj)")]
        public float yPositionFreezeSwipeMin;         // Не позволяет двигает предмет ниже указанного значения
        [Tooltip("Не позволяет двигает предмет выше указанного значения по У в зависимости от Экрана(работает при включенном moveSwipeObj)")]
        public float yPositionFreezeSwipeMax;         // Не позволяет двигает предмет выше указанного значения
        [Tooltip("Не позволяет двигает предмет ниже указанного значения по У в зависимости от положения объекта(работает при включенном moveSwipeObj)")]
        public float yPositionObjMin;                 // Не позволяет двигает предмет ниже указанного значения объекта
        [Tooltip("Не позволяет двигает предмет выше указанного значения по У в зависимости от положения объекта(работает при включенном moveSwipeObj)")]
        public float yPositionObjMax;                 // Не позволяет двигает предмет выше указанного значения объекта
        [HideInInspector]
        public GameObject movedSwipedObject;          // Объект для движения объекта через свайп
        private Vector3 mouseOffset;                  // Смещение относительно объекта
        [HideInInspector]
        public bool notDetectCollision = true;        //  Возможно ли вращение объекта
        /// <summary>
        /// The thresholds are in screen pixels. A release closer than this to the press adds no
        /// flag on that axis.
        /// </summary>
        private float swipeResistanceX = 50f;         //  Сопротивление свайпа по Х
        private float swipeResistanceY = 50f;         //  Сопротивление свайпа по У

        /// <summary>
        /// A flags value, so more than one direction can be set at once.
        /// </summary>
        public SwipeDirection Direction { get; set; }  // Направление свайпа
        public List<TouchObject> TouchObjects = new List<TouchObject>();  // Инфо для свайпа

        /// <summary>
        /// Start - It is called before the first frame update
        /// </summary>
        void Start()
        {
            // The screen maxima are replaced by the camera's pixel size minus a margin. For
            // example, 1080x1920 gives 1030 and 1840. This happens once, so a later change in
            // resolution is not picked up.
            if (isMaxChange)
            {
                xPositionFreezeSwipeMax = Camera.main.pixelWidth - 50;
                yPositionFreezeSwipeMax = Camera.main.pixelHeight - 80;
            }
        }

        /// <summary>
        /// Touch functionality
        /// </summary>
        public void f_Click()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                if (ExitGameController.Instance != null)
                    ExitGameController.Instance.ShowExitPopUp();
            }

            // On the press frame GetMouseButton is also true, so the blocks below can already move
            // the item picked here in the same frame.
            if (Input.GetMouseButtonDown(0)) // Нажатие левой кнопкой мыши
            {
                touchPosition = Input.mousePosition;
                Direction = SwipeDirection.None;
                f_GetItem();
            }

            // Rotation takes priority over moving when both rotateObj and moveObj are on.
            if (Input.GetMouseButton(0) && questItem != null) // Если могем двигать и если есть объект
            {
                if (rotateObj && questItem.name != "Button")
                {
                    fRotateObject(); // Вращаем нажатый объект
                }
                else if (moveObj)
                {
                    fMoveObject(); // Двигаем нажатым объектом
                }
            }

            // This is independent of the quest-item block, so both can run in the same frame.
            if (Input.GetMouseButton(0) && movedSwipedObject != null && moveSwipeObjBool) // Если могем двигать и если есть объект
            {
                MovingSwipeObj();// Двигаем объектом под свайп
            }

            if (Input.GetMouseButton(0) && objToCreate != null) // Если могем двигать и если есть объект
            {
                Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);        // Вычисляем объект на который указывает луч

                // The copy follows the finger at the same 50-unit ray distance that is used for
                // moved objects.
                objToCreate.transform.position = mouseRay.GetPoint(50);                 // Двигаем объект куда показывает луч  
            }

            if (Input.GetMouseButton(0) && inventoryItem != null) // Если могем двигать и показывает инвентарь
            {
                inventoryController.MoveItem(inventoryItem);
            }

            if (Input.GetMouseButtonUp(0)) // если нажатия кнопки мыши нет
            {
                // Subtracting the release point from the press point means a negative x or y is a
                // move right or up. Assigning to Vector2 drops z. For example, press (400, 600)
                // and release (520, 630) give delta (-120, -30): x passes the 50 px threshold and
                // adds Right, y does not, so Direction is Right only.
                Vector2 delta = touchPosition - Input.mousePosition;
                if (Mathf.Abs(delta.x) > swipeResistanceX) // Сопротивление по горизонтали
                    Direction |= delta.x < 0 ? SwipeDirection.Right : SwipeDirection.Left; // Берем одно из значений
                if (Mathf.Abs(delta.y) > swipeResistanceY) // Сопротивление по вертикали
                    Direction |= delta.y < 0 ? SwipeDirection.Up : SwipeDirection.Down; // Берем одно из значений

                if (moveSwipeObjBool && movedSwipedObject != null) // Если мы двигаем объект свайпом
                {
                    // A zero yPositionObjMin turns the release clamp off, and yPositionObjMax is
                    // then ignored. z is reset to 0 whenever a clamp fires.
                    if(yPositionObjMin != 0)
                    {
                        if (movedSwipedObject.transform.localPosition.y < yPositionObjMin) // Проверка на предмет ниже
                            movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMin + 0.05f, 0);// Значение

                        if (movedSwipedObject.transform.localPosition.y > yPositionObjMax) // Проверка на предмет выше
                            movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMax - 0.05f, 0);// Значение
                    }
                    
                    // The clamp runs before both reset calls, so they receive the object at its
                    // clamped position.
                    levelController.ResetSwipedObject(movedSwipedObject); // Сбрасываем объект для свайпа
                    levelController.ResetObject(movedSwipedObject); // Сбрасываем объект
                    movedSwipedObject = null; // зануляем объект
                }

                if (inventoryItem != null) // Объект не пустой
                {
                    inventoryController.CheckCollisionAndUseItem(inventoryItem); // Бросаем элемент инвентаря
                    inventoryItem = null; // зануляем объект
                }

                if (questItem != null) // Объект не пустой
                {
                    // This mirrors the freeze set on press, so rotation is restored only in the
                    // mode that froze it.
                    if (moveObj && questItem.GetComponent<Rigidbody2D>())
                        questItem.GetComponent<Rigidbody2D>().freezeRotation = false; // Открываем вращение по горизонтальной оси
                    
                    levelController.ResetObject(questItem); // Сбрасываем объект
                    questItem = null; // зануляем объект
                    if (rotateObj)
                    {
                        _isRotating = false; // запрещаем вращать
                    }
                }

                // The swipe is carried out on release, not on press, regardless of the direction
                // detected.
                if (swipeObj && swipeItem != null)
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(8);
                    levelController.SwipeObject(swipeItem);
                    swipeItem = null;
                }

                if (createAndMoveObject)
                {
                    if (objToCreate != null)
                    {
                        Destroy(objToCreate);
                        objToCreate = null;
                    }

                    levelController.LevelConditionToFinish();
                }

                // A card picked on press is passed to the stopka controller only on release, and
                // then cleared.
                if (stopkaGame && stopkaObj != null && stopkaController != null)
                {
                    stopkaController.TryMoveObjectsToCell(stopkaObj);
                    stopkaObj = null;
                }
            }
        }

        /// <summary>
        /// Использование данных для свайпов
        /// </summary>
        /// <param name="dir">Напрвление</param>
        /// <returns></returns>
        public bool IsSwiping(SwipeDirection dir)
        {
            // True only when every flag in dir is set. A Right|Up query fails on a Right-only
            // swipe, while a Right query passes on a Right|Up swipe.
            return (Direction & dir) == dir;
        }

        /// <summary>
        /// Определяем, какой объект зацепил луч
        /// </summary>
        private void f_GetItem()
        {
            if (AchievementManager.Instance != null)
                AchievementManager.Instance.m_achievementsTexts.f_AchieveKnock_Knock();

            if (createAndMoveObject)
            {
                // A new copy is made on every press and destroyed on release.
                // LevelConditionToFinish runs on every release in this mode, even when no copy
                // exists.
                objToCreate = Instantiate(objToCreatePrefab, Vector3.zero, Quaternion.identity); // Создаем предмет нажатия
            }

            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);                 // Вычисляем объект, на который указывает луч
            RaycastHit2D hit = Physics2D.Raycast(mouseRay.origin, mouseRay.direction);        // 2д коллайдеры

            if (hit) // Если может взаимодействовать
            {
                // Each tag is tested with its own if, so one hit can pass several blocks in order.
                // A collider has a single tag, though.
                if (hit.collider.CompareTag("QuestObject"))
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(8);
                    questItem = hit.collider.gameObject; // Устанавливаем ссылка для вращения
                    levelController.TapObject(questItem);

                    // An object named exactly "Button" can still be picked as a quest item, but it
                    // is never rotated or moved. Because _isRotating is set only here,
                    // fRotateObject also does nothing for it.
                    if (rotateObj && hit.collider.gameObject.name != "Button")
                    {
                        _isRotating = true; // разрешаем вращать
                        // The base angle is the finger's screen angle around the object minus the
                        // object's current angle, so rotation continues from where the object
                        // already points instead of jumping. For example, a finger at 90° and an
                        // object at 30° give 60; moving the finger to 120° then sets the rotation
                        // to 60°.
                        Vector3 toTouch = Camera.main.WorldToScreenPoint(questItem.transform.position);
                        toTouch = Input.mousePosition - toTouch; // установка базового угла
                        baseAngle = Mathf.Atan2(toTouch.y, toTouch.x) * Mathf.Rad2Deg;
                        baseAngle -= Mathf.Atan2(questItem.transform.right.y, questItem.transform.right.x) * Mathf.Rad2Deg;
                    }

                    // Rotation stays frozen while the object is dragged and is released again on
                    // touch-up.
                    if (moveObj && hit.collider.gameObject.name != "Button" && questItem.GetComponent<Rigidbody2D>())
                    {
                        questItem.GetComponent<Rigidbody2D>().freezeRotation = true; // Закрываем вращение
                    }
                }

                if (hit.collider.CompareTag("MoveSwipedObject") && moveSwipeObjBool)
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(8);
                    movedSwipedObject = hit.collider.gameObject; // Устанавливаем ссылка для движения
                    // The offset between the object and the hit point is kept so the grabbed point
                    // stays under the finger and the object does not jump to the touch.
                    mouseOffset = (hit.transform.localPosition - (Vector3)hit.point); // Устанавливаем смещение курсора относительно фигуры
                    levelController.TapSwipedObject(movedSwipedObject);
                }

                if (hit.collider.CompareTag("Door"))
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(4);
                    levelController.LoadNextLevel();
                }

                if (hit.collider.CompareTag("QuestDoor"))
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(23);
                    levelController.LevelFinish();
                }

                if (hit.collider.CompareTag("InventoryItem"))
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(8);
                    inventoryItem = hit.collider.gameObject; // Устанавливаем ссылка для перемещения

                    // The slot's quest collider is enabled on pickup, before the item is dragged
                    // and dropped.
                    if (inventoryItem.GetComponent<SlotController>() && inventoryItem.GetComponent<SlotController>().slotInfo.questObjectCollider != null)
                        inventoryItem.GetComponent<SlotController>().slotInfo.questObjectCollider.enabled = true;
                }

                
                if (hit.collider.CompareTag("ObjToInventory"))
                {
                    // The sprite and the InventoryKeyCollide component are read before the object
                    // is destroyed. Unity destroys it at the end of the frame, so SwipeObject
                    // still receives a live object.
                    inventoryController.SetItemToInventory(hit.collider.gameObject.GetComponent<SpriteRenderer>().sprite, hit.collider.gameObject.GetComponent<InventoryKeyCollide>());
                    levelController.SwipeObject(hit.collider.gameObject);
                    Destroy(hit.collider.gameObject);
                }

                if (hit.collider.CompareTag("SwipeObject")) // условие для свайпа объекта, если включено
                {
                    swipeItem = hit.collider.gameObject;
                }

                if (stopkaGame && hit.collider.CompareTag("CellObject") && !hit.collider.CompareTag("StopkaObject") && stopkaController != null) // условие для нажатия на объекты для определения карточек для игры со стопками
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(8);
                    stopkaObj = hit.collider.gameObject;
                    stopkaController.CheckNearObjects(stopkaObj);
                }
                
                if(safeCrackerGame && hit.collider.CompareTag("Button")) // Когда нажимаем на кнопку сейфа
                {
                    if (safeCrackerController != null)
                    {
                        if (SoundController.Instance != null)
                            SoundController.Instance.PlayOtherSound(8);
                        safeCrackerController.MoveQuestObject();
                    }
                }
            }
        }

        /// <summary>
        /// Функция вращения объекта
        /// </summary>
        private void fRotateObject()
        {
            if (_isRotating) // если разрешено вращать
            {
                if (rotateY) // Если вращаем по оси Y
                {
                    Vector3 toTouch = Camera.main.WorldToScreenPoint(questItem.transform.position);
                    toTouch = Input.mousePosition - toTouch;
                    // The angle is always measured in the screen plane, even when rotateY turns
                    // the result about the up axis.
                    float angle = Mathf.Atan2(toTouch.y, toTouch.x) * Mathf.Rad2Deg - baseAngle;
                    // While notDetectCollision is false the angle is still computed, but the
                    // rotation is not applied.
                    if (notDetectCollision)
                        questItem.transform.rotation = Quaternion.AngleAxis(angle, Vector3.up); // передвигаем объект
                }
                else
                {
                    Vector3 toTouch = Camera.main.WorldToScreenPoint(questItem.transform.position);
                    toTouch = Input.mousePosition - toTouch;
                    float angle = Mathf.Atan2(toTouch.y, toTouch.x) * Mathf.Rad2Deg - baseAngle;
                    if (notDetectCollision)
                        questItem.transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward); // передвигаем объект
                }

            }
        }

        /// <summary>
        /// Функция для движения объекта
        /// </summary>
        private void fMoveObject()
        {
            if (questItem != null && questItem.name != "Button") // Проверка на пустоту объекта или имя
            {
                // A yPositionFreeze of zero turns the lower limit off, so the object follows the
                // finger anywhere.
                if (yPositionFreeze != 0) // Если позиция не равна 0
                {
                    // The threshold below which the object is not moved depends on screen height.
                    // Between 1600 and 2100 px it is raised by 200, above 2200 px by 350, and in
                    // every other case, including 2100 to 2200, it is used as set. For example,
                    // yPositionFreeze 300 on a 1920 px screen means the finger must be above 500
                    // px.
                    if (Screen.height > 1600 && Screen.height < 2100)
                    {
                        if (Input.mousePosition.y > yPositionFreeze + 200) // Заморозка вертикально передвижения объекта ниже указанного значения 
                        {
                            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                            // The object is placed 50 units along the camera ray, so its depth
                            // follows from the camera and not from its own earlier position.
                            questItem.transform.position = mouseRay.GetPoint(50);
                        }
                    }
                    else if (Screen.height > 2200)
                    {
                        if (Input.mousePosition.y > yPositionFreeze + 350) // Заморозка вертикально передвижения объекта ниже указанного значения 
                        {
                            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                            questItem.transform.position = mouseRay.GetPoint(50);
                        }
                    }
                    else
                    {
                        if (Input.mousePosition.y > yPositionFreeze) // Заморозка вертикально передвижения объекта ниже указанного значения 
                        {
                            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                            questItem.transform.position = mouseRay.GetPoint(50);
                        }
                    }
                }
                else
                {
                    Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);
                    questItem.transform.position = mouseRay.GetPoint(50);
                }
            }
        }

        /// <summary>
        /// Фугкция для движения объекта свайпом
        /// </summary>
        private void MovingSwipeObj()
        {
            Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);

            float yValue = mouseRay.origin.y; // Положение нажатия по У

            float xValue = mouseRay.origin.x; // Положение нажатия по Х

            // Horizontal mode wins when both moveLeftRightSwipe and moveUpDownSwipe are on. Bounds
            // are compared in screen pixels, while the new position is written in local
            // coordinates from the ray origin.
            if (moveLeftRightSwipe)
            {
                // A zero minimum turns off both screen bounds, including the maximum.
                if (xPositionFreezeSwipeMin != 0) // Если позиция не равна 0
                {
                    if (Input.mousePosition.x > xPositionFreezeSwipeMin) // Заморозка горизонтально передвижения объекта ниже или выше указанного значения 
                    {
                        if (Input.mousePosition.x < xPositionFreezeSwipeMax)
                        {
                            Vector2 vector2 = new Vector2(xValue + mouseOffset.x, movedSwipedObject.transform.localPosition.y); // вычисляем положение в зависимости от экрана
                            movedSwipedObject.transform.localPosition = vector2; // устанавливаем значение
                        }
                    }
                }
                else
                {
                    Vector2 vector2 = new Vector2(xValue + mouseOffset.x, movedSwipedObject.transform.localPosition.y); // вычисляем положение в зависимости от экрана
                    movedSwipedObject.transform.localPosition = vector2; // устанавливаем значение
                }
            }
            else if (moveUpDownSwipe)
            {
                // In vertical mode, screen-pixel bounds are used when yPositionFreezeSwipeMin is
                // set. Otherwise object-position bounds are used when yPositionObjMin is set, and
                // otherwise there is no limit.
                if (yPositionFreezeSwipeMin != 0) // Если позиция не равна 0
                {
                    if (Input.mousePosition.y > yPositionFreezeSwipeMin) // Заморозка вертикально передвижения объекта ниже или выше указанного значения 
                    {
                        if (Input.mousePosition.y < yPositionFreezeSwipeMax)
                        {
                            Vector2 vector2 = new Vector2(movedSwipedObject.transform.localPosition.x, yValue + mouseOffset.y); // вычисляем положение в зависимости от экрана
                            movedSwipedObject.transform.localPosition = vector2; // устанавливаем значение
                        }
                    }
                }
                else if(yPositionObjMin != 0)  // Если позиция не равна 0
                {
                    // The object follows only while it is inside the range. An overshoot is
                    // snapped 0.05 back inside, so on the next frame the check passes again and
                    // the object cannot stay stuck on the edge. For example, with a minimum of -2,
                    // a y of -2.3 becomes -1.95.
                    if (movedSwipedObject.transform.localPosition.y <= yPositionObjMax && movedSwipedObject.transform.localPosition.y >= yPositionObjMin)  // Проверка что не выше и не ниже указанного значения
                    {
                        Vector2 vector2 = new Vector2(movedSwipedObject.transform.localPosition.x, yValue + mouseOffset.y); // вычисляем положение в зависимости от экрана
                        movedSwipedObject.transform.localPosition = vector2; // устанавливаем значение
                    }
                    if (movedSwipedObject.transform.localPosition.y < yPositionObjMin) // Проверка на предмет ниже
                        movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMin + 0.05f, 0);// Значение

                    if (movedSwipedObject.transform.localPosition.y > yPositionObjMax) // Проверка на предмет выше
                        movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMax - 0.05f, 0);// Значение
                }
                else
                {
                    Vector2 vector2 = new Vector2(movedSwipedObject.transform.localPosition.x, yValue + mouseOffset.y); // вычисляем положение в зависимости от экрана
                    movedSwipedObject.transform.localPosition = vector2; // устанавливаем значение
                }
            }
        }

        /// <summary>
        ///  Нажатия на экран
        /// </summary>
        public void FTouch()
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                ExitGameController.Instance.ShowExitPopUp();
            }

            // Only one or two simultaneous touches are handled, and only the first touch drives
            // the logic. Three or more touches are ignored entirely.
            if (Input.touchCount > 0 && Input.touchCount < 3)
            {
                Touch touch = Input.GetTouch(0);
                if (touch.phase == TouchPhase.Began) // если нажатие началось
                {
                    // Input.mousePosition follows the first touch while Unity simulates the mouse
                    // from touches, so touchPosition and delta use the same point as in f_Click.
                    touchPosition = Input.mousePosition;
                    Direction = SwipeDirection.None;
                    f_GetItem();
                } // конец если нажатие началось
                else if (Input.GetTouch(0).phase == TouchPhase.Moved && questItem != null)// Если нажатие двигается и объект есть
                {
                    if (rotateObj)
                    {
                        fRotateObject(); // Вращаем нажатый объект
                    }
                    else if (moveObj)
                    {
                        fMoveObject(); // Двигаем нажатым объектом
                    }
                } // конец если нажатие двигается
                else if (Input.GetTouch(0).phase == TouchPhase.Moved && inventoryItem != null) // Если нажатие двигается и показывает инвентарь
                {
                    inventoryController.MoveItem(inventoryItem);
                } // конец если нажатие двигается и инвентарь
                else if (Input.GetTouch(0).phase == TouchPhase.Moved && objToCreate != null) // Если нажатие двигается и есть объект для создания
                {
                    Ray mouseRay = Camera.main.ScreenPointToRay(Input.mousePosition);        // Вычисляем объект на который указывает луч

                    objToCreate.transform.position = mouseRay.GetPoint(50);
                } //конец если нажатие двигается и есть объект для создания
                else if (Input.GetTouch(0).phase == TouchPhase.Moved && movedSwipedObject != null && moveSwipeObjBool) // Если нажатие двигается и есть объект и движим объект
                {
                    // Speed is in pixels per second. For example, 30 px moved in 0.016 s gives
                    // about 1875.
                    speed = Input.touches[0].deltaPosition.magnitude / Input.touches[0].deltaTime;
                    MovingSwipeObj();// Двигаем объектом под свайп
                }
                else if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch(0).phase == TouchPhase.Canceled)// если нажатие закончилось
                {
                    Vector2 delta = touchPosition - Input.mousePosition;
                    speed = Input.touches[0].deltaPosition.magnitude / Input.touches[0].deltaTime;
                    if (Mathf.Abs(delta.x) > swipeResistanceX) // Сопротивление по горизонтали
                        Direction |= delta.x < 0 ? SwipeDirection.Right : SwipeDirection.Left; // Берем одно из значений
                    if (Mathf.Abs(delta.y) > swipeResistanceY) // Сопротивление по вертикали
                        Direction |= delta.y < 0 ? SwipeDirection.Up : SwipeDirection.Down; // Берем одно из значений

                    if (moveSwipeObjBool && movedSwipedObject != null) // Если мы двигаем объект свайпом
                    {
                        if (yPositionObjMin != 0)
                        {
                            if (movedSwipedObject.transform.localPosition.y < yPositionObjMin) // Проверка на предмет ниже
                                movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMin + 0.05f, 0);// Значение

                            if (movedSwipedObject.transform.localPosition.y > yPositionObjMax) // Проверка на предмет выше
                                movedSwipedObject.transform.localPosition = new Vector3(movedSwipedObject.transform.localPosition.x, yPositionObjMax - 0.05f, 0);// Значение
                        }

                        levelController.ResetSwipedObject(movedSwipedObject); // Сбрасываем объект для свайпа
                        levelController.ResetObject(movedSwipedObject); // Сбрасываем объект
                        movedSwipedObject = null; // зануляем объект
                    }

                    if (inventoryItem != null) // Объект не пустой
                    {
                        inventoryController.CheckCollisionAndUseItem(inventoryItem); // Бросаем элемент инвентаря
                        inventoryItem = null; // зануляем объект
                    }

                    if (questItem != null) // Объект не пустой
                    {
                        if (moveObj && questItem.GetComponent<Rigidbody2D>())
                            questItem.GetComponent<Rigidbody2D>().freezeRotation = false; // Открываем вращение по горизонтальной оси
                        
                        levelController.ResetObject(questItem); // Сбрасываем объект
                        questItem = null; // зануляем объект
                        if (rotateObj)
                        {
                            _isRotating = false; // запрещаем вращать
                        }
                    }

                    if (swipeObj && swipeItem != null)
                    {
                        if (SoundController.Instance != null)
                            SoundController.Instance.PlayOtherSound(8);
                        levelController.SwipeObject(swipeItem);
                        swipeItem = null;
                    }

                    if (createAndMoveObject)
                    {
                        if (objToCreate != null)
                        {
                            Destroy(objToCreate);
                            objToCreate = null;
                        }

                        levelController.LevelConditionToFinish();
                    }

                    if(stopkaGame && stopkaObj != null && stopkaController != null)
                    {
                        stopkaController.TryMoveObjectsToCell(stopkaObj);
                        stopkaObj = null;
                    }
                } //конец если нажатие закончилось
            } //конец если нажатие одно пальцем
        }
    }

    /// <summary>
    /// Serializable, so instances can be edited in the inspector as part of TouchObjects. Each one
    /// pairs a fingerId with the object that finger is holding.
    /// </summary>
    [Serializable]
    public class TouchObject
    {
        public int fingerId;
        public UnityEngine.Object touchObject;

        public TouchObject(int fingerID, UnityEngine.Object touchObject)
        {
            this.fingerId = fingerID;
            this.touchObject = touchObject;
        }
    }
}
