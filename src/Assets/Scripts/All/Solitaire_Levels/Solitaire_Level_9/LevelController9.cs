/*
 * Runs the start, win, loss and scene-change sequences of a level whose play is gated through
 * stopkaController. StartLevel moves questPanel to the origin, either instantly on a repeat or by
 * a 1.8 second tween, and then counts down before setting canMoveObjects. A win plays a sound,
 * shows the win text and raises the panel before opening the door. A loss marks stopkaController
 * as lost and reloads the scene. ReloadLevelIfLose offers a softer reload that keeps the repeat
 * flag, so the new scene skips the slide-in.
 */
namespace DraleRa
{
    using DG.Tweening;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.SceneManagement;

    public class LevelController9 : ILevelController
    {
        public Transform questPanel;
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;

        [Header("DataController")]
        public DataController dataController;

        [Header("GameController")]
        public GameController gameController;

        /// <summary>
        /// Its canMoveObjects flag opens play after the countdown, and its b_gameLoose flag is set
        /// on game over.
        /// </summary>
        public StopkaController stopkaController;

        [Header("Count")]
        [SerializeField]
        private GameObject countPanelUI;

        [SerializeField]
        private Text countTextUI;

        /// <summary>
        /// Guards LoadNextLevel and ReloadLevel so that only the first of them to run in a scene
        /// acts.
        /// </summary>
        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
        }

        public override void LevelFinish()
        {
            // The finish sequence starts even when no achievement manager exists.
            if (AchievementManager.Instance != null)
            {
                AchievementManager.Instance.m_achievementsTexts.f_AchieveNoob();
            }
            StartCoroutine(nameof(EnumFinish));
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                //GoogleAnalytics
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                // Disabling the door collider keeps the door from taking touches while the next
                // scene loads.
                doorController.doorCollider.enabled = false;
                // With the static flag false, the next level plays the panel slide-in.
                GameController.repeatLevel = false;

                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                // The next scene name is "Level" joined with currentNameScene plus one.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // The static flag carries into the reloaded scene and makes it skip the slide-in.
                GameController.repeatLevel = true;

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
            StartCoroutine(nameof(EnumReloadLevel));
        }

        /// <summary>
        /// Shows the reload text for 2 seconds and shrinks it over 1 second. It then sets the
        /// repeat flag, saves, stores SetTime and loads the same scene. This path does not check
        /// b_loadScene.
        /// </summary>
        private IEnumerator EnumReloadLevel()
        {
            TranslateTexts.ReloadLevel(countTextUI);

            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);

            GameController.repeatLevel = true;
            dataController.Save();
            SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
            SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
        }

        public override void ResetObject(GameObject obj)
        {
        }

        public override void StartLevel()
        {
            if (GameController.repeatLevel)
            {
                // On a repeat the panel is placed directly, so the countdown starts at once.
                questPanel.transform.position = Vector3.zero;
                CountBeforeStart();
            }
            else
            {
                questPanel.DOMove(new Vector3(0, 0, 0), 1.8f, false)
                    .OnComplete(() =>
                    {
                        CountBeforeStart();
                    });
            }
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
        }

        private void CountBeforeStart()
        {
            StartCoroutine(nameof(EnumCountBeforeStart));
        }

        /// <summary>
        /// Three digits each shrink over 1.5 seconds, so play opens after 4.5 seconds.
        /// </summary>
        private IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);

            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "2";
            // The previous tween left the label at zero scale, so it is reset before the next
            // digit is shown.
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            gameController.endCountBeforeStart = true;
            // Objects can be moved only from this point, after the countdown flag is set.
            stopkaController.canMoveObjects = true;
            yield return null;
        }

        /// <summary>
        /// The win text stays for 1 second and shrinks over 1 second. The panel then rises over 1
        /// second, and the door opens when that tween completes.
        /// </summary>
        private IEnumerator EnumFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }

            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            // The countdown left the label at zero scale, so it is reset before the win text
            // shows.
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);

            questPanel.DOMove(new Vector3(0, 9.25f, 2), 1f, false)
                .OnComplete(() =>
                {
                    doorController.OpenDoor();
                });
        }

        public override void GameOver()
        {
            // Stopping first means a second call restarts the sequence instead of running it twice
            // in parallel.
            StopCoroutine(nameof(EnumGameOver));
            StartCoroutine(nameof(EnumGameOver));
        }

        private IEnumerator EnumGameOver()
        {
            // The lost state is set before any delay, at the start of the loss sequence.
            stopkaController.b_gameLoose = true;

            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }

            TranslateTexts.GameOverText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);

            // The panel moves to x 0, y 9.25, z 0 over 0.5 seconds before the reload.
            questPanel.DOMove(new Vector3(Vector3.zero.x, 9.25f, Vector3.zero.z), 0.5f, false)
                .OnComplete(() => {
                    // Unlike EnumReloadLevel, this clears the repeat flag, so the reloaded scene
                    // plays the full slide-in.
                    GameController.repeatLevel = false;

                    dataController.Save();
                    SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                    // Loads the scene directly, after saving and storing SetTime.
                    SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
                });
        }
    }
}
