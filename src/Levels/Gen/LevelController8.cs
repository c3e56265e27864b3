using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.SceneManagement;

/// <summary>
/// Класс уровня.
/// </summary>
namespace DraleRa 
{
    public class LevelController8 : ILevelController
    {
        /// <summary>
        /// Основная информация об уровне. (Этаж, номер сцены)
        /// </summary>
        public LevelInfoGame levelInfoGame;

        public List<SpriteRenderer> curtainSprite = new List<SpriteRenderer>();

        /// <summary>
        /// Переменная доступа к классу DataController.
        /// </summary>
        public DataController dataController;

        /// <summary>
        /// Объект, который будет сгорать.
        /// </summary>
        [SerializeField]
        private GameObject curtainObj;

        /// <summary>
        /// Переменная доступа к классу DoorController.
        /// </summary>
        public DoorController doorController;

        /// <summary>
        /// Переменная доступа к классу TouchController.
        /// </summary>
        public TouchController touchController;

        /// <summary>
        /// Transform, на который лег фонарик.
        /// </summary>
        public Transform tourchTransform;

        /// <summary>
        /// Вертикальное положение фонарика.
        /// </summary>
        public Transform verticalTouchPosition;

        public GameObject burnCurtain;

        /// <summary>
        /// Проверка правильно ли положина Transform Тапнутого объекта.
        /// </summary>
        [HideInInspector]
        public bool touchIsActive;

        /// <summary>
        /// Проверка попал ли Transform фонарика в нужное положение, для запула уровня.
        /// </summary>
        [HideInInspector]
        public bool canFireObject;

        /// <summary>
        /// Время на начало горения фонарика.
        /// </summary>
        public float time;

        [HideInInspector]
        public bool oneTime = true;

        /// <summary>
        /// Коллайдер сгорающего объекта.
        /// </summary>
        public Collider2D curtainCollider;

        public Collider2D questDoorExitCollider;

        private bool b_loadScene;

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
            curtainObj.SetActive(false);

            doorController.OpenDoor();
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Высвечивает первоначальные элементы
        /// </summary>
        public override void LevelImplementation()
        {
            if (canFireObject && oneTime)
            {
                if (touchIsActive)
                {
                    time += Time.deltaTime;

                    if (time > 2f)
                    {
                        oneTime = false;
                        StartCoroutine("EnumEndLevel");
                    }
                }
            }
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
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            obj.GetComponent<PolygonCollider2D>().isTrigger = false;
            touchIsActive = false;
            if(oneTime)
            time = 0f;
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Запускается при старте сцены(один раз).
        /// </summary>
        public override void StartLevel()
        {
            touchIsActive = false;
            time = 0f;
            oneTime = true;
            canFireObject = false;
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
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
            obj.GetComponent<PolygonCollider2D>().isTrigger = true;
            touchIsActive = true;
            touchController.questItem.transform.eulerAngles = new Vector3(0f, 0f, 40f);

            tourchTransform.localPosition = verticalTouchPosition.localPosition;
            tourchTransform.localRotation = verticalTouchPosition.localRotation;
        }

        /// <summary>
        /// Корутина.
        /// Действия при победе. 
        /// Запускает метод 'LevelFinish'. 
        /// Поднимает камеру. Спрашивает о выигрыше. И открывает дверь.
        /// </summary>
        private IEnumerator EnumEndLevel()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(23);
            }

            int count = 0;
            burnCurtain.SetActive(true);
            burnCurtain.transform.DOLocalMoveY(5f, 1.4f).OnComplete(()=> { burnCurtain.SetActive(false); });
            while (count < curtainSprite.Count)
            {
                curtainSprite[count].DOFade(0f, 0.1f);
                count++;
                yield return new WaitForSeconds(0.09f);
                yield return null;
            }

            curtainCollider.enabled = false;

            //Wait
            yield return new WaitForSeconds(0.5f);

            LevelFinish();
        }
    }
}
