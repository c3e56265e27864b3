/*
 * Drives a timed safe-cracking level. On room start it brings the quest panel to the origin, shows
 * two sprite masks and runs a 3-2-1 countdown before the safe cracker is set up. A win plays the
 * win sound, shows a translated win text, lifts the panel away and opens the door. When the timer
 * runs out it plays the lose sound, lifts the panel and reloads the scene. The static
 * GameController.repeatLevel flag lives across scene loads and decides whether the next StartLevel
 * slides the panel in or places it at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

namespace DraleRa
{
    public class LevelController49 : ILevelController
    {
        public List<Collider2D> colliderOffList = new List<Collider2D>();
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public GameController gameController;
        public SafeCrackerController safeCrackerController;
        [Tooltip("For QuestSafeCracker object")]
        public Transform questPanel;
        [SerializeField]
        private SpriteRenderer leftSpriteMask, rightSpriteMask;

        [Tooltip("For CountBeforeGame object")]
        [SerializeField]
        private GameObject countPanelUI;
        [Tooltip("For CountText object")]
        [SerializeField]
        private Text countTextUI;

        #region [Private Variables]
        /// <summary>
        /// Set by the first call to LoadNextLevel or ReloadLevel, so repeated triggers start only
        /// one scene load; nothing in this class clears it again.
        /// </summary>
        private bool b_loadScene;
        #endregion

        /// <summary>
        /// Уловие для завершения задания.
        /// Происходит после выполнения LevelImplementation.
        /// </summary>
        public override void LevelConditionToFinish()
        {
            
        }

        /// <summary>
        /// Что происходит после того, как мы завершили таск.
        /// </summary>
        public override void LevelFinish()
        {
			// The achievement is granted only when an AchievementManager instance exists, and the
			// finish sequence runs either way.
			if (AchievementManager.Instance != null)
			{
				AchievementManager.Instance.m_achievementsTexts.f_AchieveProfessional();
			}

			// The win presentation takes about two seconds plus the panel tween, so the door is
			// still closed when this method returns.
			StartCoroutine("EnumFinish");
        }

        /// <summary>
        /// Выполняет основную механику/задание на этом левеле.
        /// </summary>
        public override void LevelImplementation()
        {
            
        }

        /// <summary>
        /// Загружаем следующий уровень/сцену.
        /// Вызывать в момент перехода в комнату.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // The time is read from a GameController on this same GameObject, so this
                // component must share its object with one.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                // Нельзя выходить за дверь, пока не выиграл и не открыл дверь 
                doorController.doorCollider.enabled = false;
                // Cleared so the next scene is treated as a fresh entry rather than a repeat.
                GameController.repeatLevel = false;

                // Завершить уровень.
                if (FindObjectOfType<LevelManager>())
                {
                    // The completion step is skipped when the scene has no LevelManager; the save
                    // and load below still run.
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                // Сохраняются все переменные и параметры. (золото, выбранные покупки и т.д.)
                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                // The target scene name is "Level" followed by currentNameScene plus one, while
                // ReloadLevel uses currentNameScene unchanged.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        /// <summary>
        /// Перезагружаем текущий уровень/сцену.
        /// </summary>
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // Нельзя выходить за дверь, пока не выиграл и не открыл дверь 
                doorController.doorCollider.enabled = false;

                // Set so the reloaded scene's StartLevel places the quest panel at the origin at
                // once and starts the countdown without the 1.8-second slide.
                GameController.repeatLevel = true;
                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        /// <summary>
        /// Перезагружаем текущий уровень/сцену, если проиграли. 
        /// Сохраняем накопившиеся монетки и сохраняем оставшееся время для загрузки.
        /// </summary>
        public override void ReloadLevelIfLose()
        {
            // Unlike ReloadLevel, this path has no b_loadScene guard and leaves ExitTime as it is.
            // It keeps the remaining time in CurrentTimeBeforeUse for the reloaded level.
            GameController.repeatLevel = true;
            dataController.Save();

            SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;

            // Loads through SceneManager directly rather than through f_LoadNextSceneOrReload.
            SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
        }

        /// <summary>
        /// Перезагружаем объект.
        /// </summary>
        public override void ResetObject(GameObject obj)
        {
            
        }

        /// <summary>
        /// Метод вызывается при появлении комнаты.
        /// </summary>
        public override void StartLevel()
        {
            if (GameController.repeatLevel)
            {
                questPanel.transform.position = Vector3.zero;
                leftSpriteMask.enabled = true;
                rightSpriteMask.enabled = true;
                CountBeforeStart();
            }
            else
            {
                // The masks and the countdown wait for this tween to complete. The safe cracker is
                // therefore set up about 1.8 + 4.5 = 6.3 seconds after StartLevel.
                questPanel.DOMove(new Vector3(0, 0f, 0), 1.8f).OnComplete(() =>
                {
                    leftSpriteMask.enabled = true;
                    rightSpriteMask.enabled = true;
                    CountBeforeStart();
                });
            }
        }

        /// <summary>
        /// Вызывается в touch controller.
        /// В классе Touch controller в методе SwipeChecker > swipeInfo.phase == TouchPhase.Ended
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
            
        }
           
        /// <summary>
        /// Метод используется для нажатия на кнопку.
        /// Вызывается из класса touchController.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
           
        }

        private void CountBeforeStart()
        {
            StartCoroutine("EnumCountBeforeStart");
        }

        /// <summary>
        /// Each digit is shown for 1.5 seconds while its text shrinks to zero scale. The scale is
        /// reset to one before the next digit, so the whole countdown lasts 4.5 seconds.
        /// </summary>
        private IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);
            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "2";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);
            // The flag is raised and the safe cracker set up only after all three waits have
            // passed.
            gameController.endCountBeforeStart = true;
            safeCrackerController.Setup();

            yield return null;
        }

        /// <summary>
        /// isWin is set at once, but the door opens only in the completion callback of the
        /// one-second tween that lifts the panel, roughly three seconds after LevelFinish.
        /// </summary>
        private IEnumerator EnumFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }

            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            // The scale must be reset because the countdown's last tween left the text at zero
            // scale, which would hide the win text.
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);
            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;
            questPanel.DOMove(new Vector3(0, 9.25f, 2f), 1f).OnComplete(() =>
            {
                doorController.OpenDoor();
            });
        }

        /// <summary>
        /// Проиграл. Вызывается когда наступает конец таймера
        /// </summary>
        public override void GameOver()
        {
            // Stopping the coroutine by name first means a repeated GameOver restarts the lose
            // sequence. Without it, two copies would run and each would reload the scene.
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

            // Saving and reloading happen only in the completion callback, after the masks are
            // hidden and the panel has moved up for half a second.
            questPanel.DOMove(new Vector3(0, 9.25f, 0), 0.5f).OnComplete(() =>
            {
                // Unlike ReloadLevelIfLose, this clears repeatLevel, so the reloaded scene slides
                // the panel in again before the countdown.
                GameController.repeatLevel = false;
                dataController.Save();
                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;

                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            });
        }
    }
}
