using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

namespace DraleRa 
{
    /// <summary>
    /// Класс уровня.
    /// </summary> 
    public class LevelController80 : ILevelController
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

        private bool b_loadScene;

        [SerializeField]
        private Collider2D m_doorQuestCollider;

        [SerializeField]
        private SpriteRenderer m_stoneOnDoorSprRend;

        private Vector3 m_accelerationVec;

        private float m_accelerationZ;

        private bool b_levelFinished;

        private void Update()
        {
            if (!b_levelFinished)
            {
                //Работа с датчиками устройства

                m_accelerationVec = Input.acceleration;

                m_accelerationZ = (float)Math.Round(m_accelerationVec.z, 1);

                if (m_accelerationZ > 0.8f)
                {
                    m_stoneOnDoorSprRend.enabled = false;
                    b_levelFinished = true;
                    m_doorQuestCollider.enabled = true;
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
            m_stoneOnDoorSprRend.enabled = false;
            m_doorQuestCollider.enabled = false;

            b_levelFinished = true;

            doorController.OpenDoor();
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Высвечивает первоначальные элементы
        /// </summary>
        public override void LevelImplementation()
        {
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
    }
}
