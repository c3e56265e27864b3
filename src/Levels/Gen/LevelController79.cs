using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Класс уровня.
/// </summary>
namespace DraleRa 
{
    /// <summary>
    /// Level controller for scene 79: it drops the quest panel, counts down, starts the safe
    /// puzzle, and on win or loss raises the panel and opens the door or reloads the scene.
    /// </summary>
    public class LevelController79 : ILevelController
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

        /// <summary>
        /// Переменная доступа к классу GameController.
        /// </summary>
        public GameController gameController;

        /// <summary>
        /// Переменная доступа к классу SafeCrackerController.
        /// </summary>
        public SafeCrackerController safeCrackerController;
        
        /// <summary>
        /// The panel covers the playfield at the origin and is moved up to y 9.25 to uncover it
        /// after a win or a loss.
        /// </summary>
        [Tooltip("For QuestSafeCracker object")]
        public Transform questPanel;

        /// <summary>
        /// Левая маска для плавного перехода из камеры по клетка.
        /// SpriteRenderer каждой циферки в отдельности.
        /// </summary>
        [SerializeField]
        private SpriteRenderer leftSpriteMask;

        /// <summary>
        /// Правая маска для плавного перехода из камеры по циферки.
        /// SpriteRenderer каждой циферки в отдельности.
        /// </summary>
        [SerializeField]
        private SpriteRenderer rightSpriteMask;

        /// <summary>
        /// Панель отсчета времени перед игрой.
        /// GameObject панели в канвасе.
        /// </summary>
        [Tooltip("For CountBeforeGame object")]
        [SerializeField]
        private GameObject countPanelUI;

        /// <summary>
        /// Текст отсчета времени перед игрой.
        /// </summary>
        [Tooltip("For CountText object")]
        [SerializeField]
        private Text countTextUI;

        /// <summary>
        /// Set by the first of LoadNextLevel, ReloadLevel or ReloadLevelIfLose, so later calls do
        /// nothing and the scene is loaded only once; only StartLevel clears it.
        /// </summary>
        private bool b_loadScene;

        /// <summary>
        /// Лист, который получает все коллайдеры, которые отключаются при использовании влажной салфетке.
        /// </summary>
        public List<Collider2D> colliderOffList = new List<Collider2D>();

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Подготавливает и проверяет объект к началу уровня.
        /// </summary>
        public override void LevelConditionToFinish() { }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Запускает методы, вернейшие к концу уровня.
        /// </summary>
        public override void LevelFinish()
        {
            if(AchievementManager.Instance != null)
            {
                AchievementManager.Instance.m_achievementsTexts.f_AchieveBoss();
            }

            StartCoroutine("EnumFinish");
        }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Высвечивает первоначальные элементы
        /// </summary>
        public override void LevelImplementation() { }

        /// <summary>
        /// Переопределяемый метод класса ILevelController.
        /// Загружает следующий уровень.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // Logged before the door and save state change, with the time spent on this level.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                //Запрещаем выход из комнаты
                doorController.doorCollider.enabled = false;

                //Индикатор репита уровня false
                GameController.repeatLevel = false;

                // A LevelManager is optional; without one the level is still saved and the next
                // scene loaded.
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                //Сохраняем данные
                dataController.Save();

                // Cleared on the normal exit paths, while the loss paths store
                // CurrentTimeBeforeUse instead.
                SavePrefs.ExitTime = string.Empty;

                // Without the parentheses, "Level" + currentNameScene + 1 would append the digit 1
                // as text.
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
                GameController.repeatLevel = true;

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
            if (!b_loadScene)
            {
                b_loadScene = true;
                GameController.repeatLevel = true;

                dataController.Save();

                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;

                // Loads the scene directly instead of going through f_LoadNextSceneOrReload.
                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            }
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

            // On a repeat the panel is placed at once, skipping the 1.8 s drop; both branches
            // enable the masks only once the panel is at the origin.
            if (GameController.repeatLevel)
            {
                questPanel.transform.position = Vector3.zero;

                leftSpriteMask.enabled = true;
                rightSpriteMask.enabled = true;

                CountBeforeStart();
            }
            else
            {
                //Опускаем штору
                questPanel.DOMove(new Vector3(0f, 0f, 0f), 1.8f).OnComplete(() =>
                {
                    //Включаем масочки
                    leftSpriteMask.enabled = true;
                    rightSpriteMask.enabled = true;
                    
                    CountBeforeStart();
                });
            }
        }

        /// <summary>
        /// Метод, который будет выполнятся при свайпе пальца по игровому полю.
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
        }

        /// <summary>
        /// Метод, при тапе по игровому полю.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
        }

        /// <summary>
        /// Запускает корутину EnumCountBeforeStart.
        /// Отсчет перед началом уровня.
        /// </summary>
        private void CountBeforeStart()
        {
            StartCoroutine("EnumCountBeforeStart");
        }

        /// <summary>
        /// Отсчет перед игрой.
        /// </summary>
        private IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);
            // Three steps of 1.5 s each, so play starts 4.5 s after the panel settles.
            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "2";
            // The previous tween left the text at scale zero, so each digit must be reset to full
            // size before it shrinks again.
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);

            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);

            yield return new WaitForSeconds(1.5f);

            // Set before the safe puzzle is set up, so the game is flagged as started when Setup
            // runs.
            gameController.endCountBeforeStart = true;

            //Загадка с сейфом
            safeCrackerController.Setup();

            yield return null;
        }

        /// <summary>
        /// Корутина.
        /// Действия при победе.
        /// Поднимает камеру. Спрашивает о выигрыше. И открывает дверь на право.
        /// </summary>
        private IEnumerator EnumFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }

            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            // The countdown left the text at scale zero, so it is reset before the win text shows.
            countTextUI.transform.localScale = Vector3.one;

            yield return new WaitForSeconds(1f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);

            yield return new WaitForSeconds(1f);

            // The masks are off before the panel moves, matching StartLevel, which turns them on
            // only after the panel stops.
            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;

            questPanel.DOMove(new Vector3(0f, 9.25f, 2f), 1f).OnComplete(
                () =>
                {
                    // The door opens only after the panel has fully risen.
                    doorController.OpenDoor();
                });
        }

        /// <summary>
        /// Запускает корутину EnumGameOver.
        /// Действия при проигрывании.
        /// </summary>
        public override void GameOver()
        {
            // A repeated GameOver restarts the sequence instead of running two at once; stopping
            // by name works because it was started by name.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        private IEnumerator EnumGameOver()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }

            yield return new WaitForSeconds(2f);

            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;

            safeCrackerController.TurnOffAllQuestObjs();

            questPanel.DOMove(new Vector3(0f, 9.25f, 0f), 0.5f).OnComplete(() =>
            {
                // Unlike ReloadLevelIfLose, this clears repeatLevel, so the reloaded scene plays
                // the animated panel drop.
                GameController.repeatLevel = false;

                dataController.Save();

                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;

                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            });
        }
    }
}
