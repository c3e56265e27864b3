/*
 * Runs a timed safe-cracking level in a fixed order. StartLevel brings the quest panel to the
 * origin, switches on both sprite masks and starts a 3-2-1 countdown. The countdown then sets the
 * GameController's endCountBeforeStart flag and calls safeCrackerController.Setup. A win slides
 * the panel up and opens the door, and a loss slides it away and reloads the same scene. The
 * static GameController.repeatLevel flag is carried across reloads and decides whether the intro
 * slide plays. b_loadScene makes the first load request in a scene the only one that takes effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController94 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public GameController gameController;
        public SafeCrackerController safeCrackerController;
        [Tooltip("For QuestSafeCracker object")]
        public Transform questPanel;
        [SerializeField]
        private SpriteRenderer leftSpriteMask;
        [SerializeField]
        private SpriteRenderer rightSpriteMask;
        [Tooltip("For CountBeforeGame object")]
        [SerializeField]
        private GameObject countPanelUI;
        [Tooltip("For CountText object")]
        [SerializeField]
        private Text countTextUI;

        public List<Collider2D> colliderOffList = new List<Collider2D>();

        /// <summary>
        /// Reset to false in StartLevel. It is set by the first of LoadNextLevel, ReloadLevel or
        /// ReloadLevelIfLose, and the others then do nothing.
        /// </summary>
        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
        }

        public override void LevelFinish()
        {
            this.StartCoroutine("EnumFinish");
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // Analytics are logged only on completion, not on either reload path.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene,
                    GetComponent<GameController>().m_timeOnLevel);

                doorController.doorCollider.enabled = false;

                // Cleared on the way out so that StartLevel, which reads this flag, takes the
                // animated slide-in path rather than snapping the panel into place.
                GameController.repeatLevel = false;

                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = "";

                // The next scene name is "Level" plus the current number plus one, so level 94
                // loads "Level95".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                doorController.doorCollider.enabled = false;

                // Set so that after the reload StartLevel places the panel instantly and skips the
                // 1.8 second slide.
                GameController.repeatLevel = true;
                dataController.Save();

                SavePrefs.ExitTime = "";

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                GameController.repeatLevel = true;
                dataController.Save();

                // Stores the GameController's SetTime before loading. Unlike ReloadLevel, this
                // loads the scene directly instead of through f_LoadNextSceneOrReload, and it
                // leaves the door collider alone.
                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;

                UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ResetObject(GameObject obj)
        {
        }

        public override void StartLevel()
        {
            b_loadScene = false;

            // Both branches end with the masks on and CountBeforeStart called. A repeat reaches
            // that point at once, while a first play waits for the 1.8 second move to finish.
            if (GameController.repeatLevel)
            {
                questPanel.position = Vector3.zero;
                leftSpriteMask.enabled = true;
                rightSpriteMask.enabled = true;
                CountBeforeStart();
            }
            else
            {
                questPanel.DOMove(new Vector3(0, 0, 0), 1.8f).OnComplete(() =>
                  {
                      leftSpriteMask.enabled = true;
                      rightSpriteMask.enabled = true;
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
        /// Each digit is shown and then shrunk to zero over 1.5 seconds, the same length as the
        /// wait, so it vanishes just as the next one appears. Scale is reset to one before "2" and
        /// "1" because the previous shrink left it at zero. The whole countdown lasts 4.5 seconds.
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

            // The flag is set before Setup runs, so the GameController sees the countdown as over
            // by the time the quest objects are prepared.
            gameController.endCountBeforeStart = true;

            safeCrackerController.Setup();
            yield return null;
        }

        /// <summary>
        /// Plays the win sound if a SoundController exists and sets isWin. It then shows the
        /// translated win text at full size for 1 second and shrinks it over 1 second. Finally it
        /// hides the masks and moves the panel to y 9.25, z 2, opening the door only when that move
        /// ends.
        /// </summary>
        IEnumerator EnumFinish()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Win);
            }
            gameController.isWin = true;

            TranslateTexts.YouWinText(countTextUI);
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

        public override void GameOver()
        {
            // Stopping by name first means a repeated GameOver restarts the sequence instead of
            // running two copies side by side.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        IEnumerator EnumGameOver()
        {
            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            }

            yield return new WaitForSeconds(2f);

            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;
            safeCrackerController.TurnOffAllQuestObjs();
            // On arrival, repeatLevel is cleared, so the reloaded scene plays the slide-in intro
            // again. Data is saved, the time is stored and the same scene loads.
            questPanel.DOMove(new Vector3(0, 9.25f, 0), 0.5f).OnComplete(() =>
               {
                   GameController.repeatLevel = false;
                   dataController.Save();

                   SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                   UnityEngine.SceneManagement.SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
               });
        }
    }
}
