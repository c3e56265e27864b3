using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa 
{
    /// <summary>
    /// Класс уровня.
    /// </summary>
    public class LevelController81 : ILevelController
    {
        /// <summary>
        /// Основная информация об уровне. (Этаж, номер сцены)
        /// </summary>
        public LevelInfoGame levelInfoGame;

        /// <summary>
        /// Переменная доступа к классу DoorController.
        /// </summary>
        public DoorController doorController;

        /// <summary>
        /// Переменная доступа к классу TouchController.
        /// </summary>
        public TouchController touchController;

        /// <summary>
        /// Переменная доступа к классу DataController.
        /// </summary>
        public DataController dataController;

        [SerializeField]
        private Transform m_objWithFishAndMask;

        [SerializeField]
        private GameObject m_maskToInventory;

        [SerializeField]
        private GameObject m_keyToInventory;

        [SerializeField]
        private GameObject m_blackPanelCodeCanvas;

        [SerializeField]
        private List<SpriteRenderer> l_objOnWhenShowMask = new List<SpriteRenderer>();

        [SerializeField]
        private List<SpriteRenderer> l_objOffWhenShowMask = new List<SpriteRenderer>();

        [SerializeField]
        private SpriteRenderer m_objectUnderWater;

        [SerializeField]
        private Collider2D m_keyDoorCollider;

        private bool b_loadScene;

        private bool b_levelFinished;

        private GameObject m_tapedObject;

        private Vector3 accelerationDir;

        private bool moveDevice = true;

        private void Update()
        {
            if (!b_levelFinished)
            {
                //Работа с датчиками устройства
                accelerationDir = Input.acceleration;

                if (m_tapedObject != null)
                {
                    if (m_tapedObject.transform.localPosition.y >= -0.36f)
                    {
                        if (accelerationDir.sqrMagnitude >= 5f)
                        {
                            if (moveDevice)
                            {
                                moveDevice = false;
                                LevelImplementation();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Подготавливает и проверяет объект к началу уровня.
        /// </summary>
        public override void LevelConditionToFinish()
        {
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Запускает методы, вернейшие к концу уровня.
        /// </summary>
        public override void LevelFinish()
        {
            m_keyDoorCollider.enabled = false;
            m_objWithFishAndMask.GetComponent<BoxCollider2D>().enabled = false;
            m_blackPanelCodeCanvas.SetActive(false);
            m_objectUnderWater.enabled = false;

            b_levelFinished = true;

            doorController.OpenDoor();
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Высвечивает первоначальные элементы
        /// </summary>
        public override void LevelImplementation()
        {
            if (m_maskToInventory != null)
            {
                m_maskToInventory.SetActive(true);
            }

            //Отключаем объекты, что помогали собирать маску
            l_objOffWhenShowMask.ForEach(p => p.enabled = false);

            //Включаем объекты маски
            l_objOnWhenShowMask.ForEach(p => p.enabled = true);
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Загружает следующий уровень.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                //Запрещаем выход из комнаты
                doorController.doorCollider.enabled = false;

                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                //Сохраняем данные
                dataController.Save();

                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Перезагружает уровень.
        /// </summary>
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                ////Запрещаем выход из комнаты
                doorController.doorCollider.enabled = false;

                //Сохраняем данные
                dataController.Save();

                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload(("Level" + levelInfoGame.currentNameScene));
            }
        }

        /// <summary>
        /// (!)Переопределяемый метод класса ILevelController.
        /// Перезагружает уровень если мы проиграли.
        /// </summary>
        public override void ReloadLevelIfLose()
        {
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Возвращает объект в первичное состояние.
        /// </summary>
        public override void ResetObject(GameObject obj)
        {
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Запускается при старте сцены(один раз).
        /// </summary>
        public override void StartLevel()
        {
            b_loadScene = false;
        }

        /// <summary>
        /// Метод, который будет выполнятся при свайпе пальца по игровому полю.
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
        }

        /// <summary>
        /// Метод при тапе на по игровому полю.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
        }

        public override void TapSwipedObject(GameObject obj)
        {
            m_tapedObject = obj;
        }

        public override void ResetSwipedObject(GameObject obj)
        {
            if(m_tapedObject != null)
            {
                m_tapedObject.transform.DOLocalMove(new Vector3(0f, -3.55f, 0f), 0.7f);
                m_tapedObject = null;
            }
        }

        /// <summary>
        /// Чтобы под водой были видны схемы, добавляем маску на экран.
        /// Показываем ключ в инвентарь.
        /// </summary>
        public void f_ShowWaterWithKey()
        {
            if(m_keyToInventory != null)
            {
                f_TurnOnObjUnderWater();

                m_keyToInventory.SetActive(true);
            }
        }

        private void f_TurnOnObjUnderWater()
        {
            m_blackPanelCodeCanvas.SetActive(true);

            m_objectUnderWater.enabled = true;
        }

        private void f_TurnOffObjUnderWater()
        {
            m_blackPanelCodeCanvas.GetComponent<Image>().DOFade(0f, 1.1f).OnComplete(() => {
                m_blackPanelCodeCanvas.SetActive(false);

                m_objectUnderWater.enabled = false;
            });

            m_objectUnderWater.DOFade(0f, 0.55f);
        }
    }
}
