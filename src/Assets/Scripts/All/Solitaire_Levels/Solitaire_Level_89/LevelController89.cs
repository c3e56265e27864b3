/*
 * Runs the start, win, loss and scene-change sequences of a tile puzzle level. StartLevel moves
 * questPanel to the origin, either at once when the static GameController.repeatLevel flag is set
 * or by a 1.8 second tween, and then runs a countdown that enables the tiles and lets
 * puzzleDisplay accept moves. LevelFinish and GameOver turn off tile colliders, show a result in
 * the shared countdown label and slide the panel up. A win then opens the door, while a loss saves
 * and reloads the same scene. LoadNextLevel and ReloadLevel share the b_loadScene guard, so only
 * the first of them to run in a scene changes it.
 */
namespace DraleRa
{
    using DG.Tweening;
    using System.Collections;
    using UnityEngine;
    using UnityEngine.SceneManagement;
    using UnityEngine.UI;

    public class LevelController89 : ILevelController
    {
        /// <summary>
        /// Slid to the origin when the level starts and moved up to y 9.25 when the level ends.
        /// </summary>
        public Transform questPanel;
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;

        [Header("DataController")]
        public DataController dataController;

        [Header("GameController")]
        public GameController gameController;

        [SerializeField]
        private ST_PuzzleDisplay puzzleDisplay;

        [Header("Count")]
        [SerializeField]
        private GameObject countPanelUI;

        /// <summary>
        /// This one label shows the countdown digits, the win text and the game-over text.
        /// </summary>
        [SerializeField]
        private Text countTextUI;

        /// <summary>
        /// Set by the first call of LoadNextLevel or ReloadLevel and never cleared in this class,
        /// so any later call in the same scene does nothing.
        /// </summary>
        private bool b_loadScene;

        /// <summary>
        /// Метод, отслеживающий условие завершения уровня.
        /// </summary>
        public override void LevelConditionToFinish()
        {
        }

        /// <summary>
        /// Метод, вызываемый при успешном завершении уровня.
        /// </summary>
        public override void LevelFinish()
        {
            // The achievement is granted only when an AchievementManager instance exists, but the
            // finish sequence runs either way.
            if (AchievementManager.Instance != null)
            {
                AchievementManager.Instance.m_achievementsTexts.f_AchieveHero();
            }
            StartCoroutine(nameof(EnumFinish));
        }

        /// <summary>
        /// Метод, в котором располагаются призывы различных методов и корутин.
        /// </summary>
        public override void LevelImplementation()
        {
        }

        /// <summary>
        /// Метод для загрузки следующего уровня.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                //GoogleAnalytics
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                // A disabled collider stops the door from taking further touches while the scene
                // changes.
                doorController.doorCollider.enabled = false;
                // Clearing the static flag makes the next level's StartLevel play the panel
                // slide-in.
                GameController.repeatLevel = false;

                // Completion is recorded only if a LevelManager exists in the loaded scenes.
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                // The target scene name is "Level" joined with currentNameScene plus one.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        /// <summary>
        /// Метод для перезагрузки уровня.
        /// </summary>
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                // The flag survives the scene load, so the reloaded level skips the 1.8 second
                // slide-in and goes straight to the countdown.
                GameController.repeatLevel = true;

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        /// <summary>
        /// Метод для перезагрузки уровня при проиграше при отдельных условиях.
        /// </summary>
        public override void ReloadLevelIfLose()
        {
        }

        /// <summary>
        /// Метод для сброса объектов уровня.
        /// </summary>
        public override void ResetObject(GameObject obj)
        {
        }

        /// <summary>
        /// Метод для начала уровня.
        /// </summary>
        public override void StartLevel()
        {
            if (GameController.repeatLevel)
            {
                // On a repeat the panel is placed at once, so the countdown begins without delay.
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

        /// <summary>
        /// Метод для свайпа какого-либо объекта в сцене. В зависимости от направления последнего, можно вызвать необходимый код.
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
        }

        /// <summary>
        /// Метод для нажатия какого-либо объекта в сцене.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
        }

        private void CountBeforeStart()
        {
            StartCoroutine(nameof(EnumCountBeforeStart));
        }

        /// <summary>
        /// Each digit shrinks to zero over 1.5 seconds, so the countdown takes 4.5 seconds before
        /// the puzzle accepts input.
        /// </summary>
        private IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);

            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "2";
            // The previous tween left the label at zero scale, so it is reset or the next digit
            // would not be visible.
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            // The tiles stay disabled until the countdown ends, and the white part is hidden at
            // the same moment.
            puzzleDisplay.allPuzzleTile.ForEach(p => {
                p.enabled = true;
            });
            puzzleDisplay.whitePart.enabled = false;

            // These two flags open play: the game controller's countdown flag and the display's
            // permission to move tiles.
            gameController.endCountBeforeStart = true;
            puzzleDisplay.canMove = true;
            yield return null;
        }

        /// <summary>
        /// Shows the win text for 1 second, shrinks it over 1 second, then moves the panel up over
        /// 1 second and opens the door when that tween completes.
        /// </summary>
        private IEnumerator EnumFinish()
        {
            // Turning off the tile colliders stops input after the win. Tiles without a
            // MeshCollider are skipped.
            puzzleDisplay.allPuzzleTile.ForEach(p => {
                if (p.GetComponent<MeshCollider>())
                {
                    p.GetComponent<MeshCollider>().enabled = false;
                }
            });

            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }

            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            // The scale is reset because the countdown's last tween left the label at zero.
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
            // Stopping first means a repeated call restarts the sequence instead of running two
            // copies at once.
            StopCoroutine(nameof(EnumGameOver));
            StartCoroutine(nameof(EnumGameOver));
        }

        /// <summary>
        /// Takes 2 seconds of text, then 1 second of shrinking, then a 0.5 second panel move before
        /// the reload.
        /// </summary>
        private IEnumerator EnumGameOver()
        {
            puzzleDisplay.allPuzzleTile.ForEach(p => {
                if (p.GetComponent<MeshCollider>())
                {
                    p.GetComponent<MeshCollider>().enabled = false;
                }
            });

            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }

            TranslateTexts.GameOverText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2f);

            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);

            questPanel.DOMove(new Vector3(0, 9.25f, 0), 0.5f, false)
                .OnComplete(() => {
                    // Clearing the flag means the reloaded scene plays the full slide-in again.
                    GameController.repeatLevel = false;

                    dataController.Save();
                    // Stores the game controller's SetTime value before the scene is reloaded.
                    SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                    // Loads the scene directly, without the b_loadScene guard or
                    // f_LoadNextSceneOrReload.
                    SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
                });
        }
    }
}
