/*
 * Wraps a timed level run by a StopkaController: the quest panel slides in, a 3-2-1 countdown
 * plays, and only when it ends are moves unlocked. Win and loss each show a translated message on
 * the shared countdown text, shrink it, slide the panel up and then either open the door or reload
 * the scene. The static GameController.repeatLevel flag carries across scene loads; reloads set it
 * true so the next StartLevel skips the slide-in, while game over and moving on set it false. Load
 * requests share the b_loadScene guard, so only the first one in a scene takes effect.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController24 : ILevelController
    {
        public Transform questPanel;
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public GameController gameController;
        public StopkaController stopkaController;
        //---------------//
        [SerializeField] GameObject countPanelUI;
        /// <summary>
        /// Shared by the countdown and the win, lose and reload messages; each shrink leaves it at
        /// scale zero, which is why later steps set localScale back to one before showing new text.
        /// </summary>
        [SerializeField] Text countTextUI;
        bool b_loadScene;

        public override void LevelConditionToFinish()
        {

        }

        public override void LevelFinish()
        {
            StartCoroutine("EnumFinish");
        }

        public override void LevelImplementation()
        {

        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // Cleared so the next level starts with the slide-in rather than the immediate
                // countdown.
                GameController.repeatLevel = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload($"Level{levelInfoGame.currentNameScene + 1}");
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // Makes StartLevel in the reloaded scene skip the slide-in and go straight to the
                // countdown.
                GameController.repeatLevel = true;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload($"Level{levelInfoGame.currentNameScene}");
            }
        }

        public override void ReloadLevelIfLose()
        {
            StartCoroutine("EnumReloadLevel");
        }

        /// <summary>
        /// Shows the reload message for two seconds, shrinks it over one, then reloads the same
        /// scene with repeatLevel set, three seconds in all.
        /// </summary>
        IEnumerator EnumReloadLevel()
        {
            TranslateTexts.ReloadLevel(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(2f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);
            GameController.repeatLevel = true;
            dataController.Save();
            SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
            UnityEngine.SceneManagement.SceneManager.LoadSceneAsync($"Level{levelInfoGame.currentNameScene}");
        }

        public override void ResetObject(GameObject obj)
        {

        }

        public override void StartLevel()
        {

            // A repeat places the panel at the origin at once instead of animating it.
            if (GameController.repeatLevel)
            {
                questPanel.transform.position = Vector3.zero;
                CountBeforeStart();
            }
            else
            {
                // The countdown starts only from the tween's OnComplete, so it begins after the
                // 1.8 second slide.
                questPanel.DOMove(new Vector3(0, 0, 0), 1.8f).OnComplete(() =>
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

        void CountBeforeStart()
        {
            StartCoroutine("EnumCountBeforeStart");
        }

        /// <summary>
        /// Each number shows for 1.5 seconds while shrinking to zero, so the countdown lasts 4.5
        /// seconds before play is unlocked.
        /// </summary>
        IEnumerator EnumCountBeforeStart()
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
            // These two flags let the game and the StopkaController proceed; nothing else in this
            // class sets them.
            gameController.endCountBeforeStart = true;
            stopkaController.canMoveObjects = true;
            yield return null;
        }

        /// <summary>
        /// Plays the win sound only if a SoundController exists, shows the message for one second,
        /// shrinks it over one, then slides the panel up for one second and opens the door when
        /// that slide completes.
        /// </summary>
        IEnumerator EnumFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }
            // Set before the delays, so isWin is already true while the message shows.
            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);
            yield return new WaitForSeconds(1f);
            questPanel.DOMove(new Vector3(0, 9.25f, 2f), 1f).OnComplete(() =>
            {
                doorController.OpenDoor();
            });
        }

        public override void GameOver()
        {
            // Stopping by name first means a repeated GameOver call restarts the sequence instead
            // of running two copies; this works because the coroutine is started by the same
            // string.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        IEnumerator EnumGameOver()
        {
            // Flagged at once, before the message delay.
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
            // The reload waits for the panel slide to complete, and repeatLevel is set false here,
            // so after a game over the slide-in plays again, unlike after ReloadLevelIfLose.
            questPanel.DOMove(new Vector3(0, 9.25f, 0), 0.5f).OnComplete(() =>
            {
                GameController.repeatLevel = false;
                dataController.Save();
                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync($"Level{levelInfoGame.currentNameScene}");
            });
        }
    }
}
