/*
 * Runs a timed safe-cracking level: StartLevel places or slides in the quest panel, turns on the
 * two sprite masks and counts down 3-2-1 before calling SafeCrackerController.Setup. The static
 * GameController.repeatLevel survives scene loads and decides whether the panel slides in or is
 * placed at once. LevelFinish plays a win sequence that ends by opening the door, while GameOver
 * plays a lose sequence that ends by reloading this scene.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController34 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        /// <summary>
        /// Assigned reference used for the countdown and win flags, while the load and time calls
        /// look up GameController on this object.
        /// </summary>
        public GameController gameController;

        public SafeCrackerController safeCrackerController;

        /// <summary>
        /// The quest panel rests at the world origin during play and moves to y 9.25 when the game
        /// ends.
        /// </summary>
        [Tooltip("For QuestSafeCracker object")]
        public Transform questPanel;
        /// <summary>
        /// Both masks are enabled only while the quest panel sits at the origin and are disabled
        /// before it leaves.
        /// </summary>
        [SerializeField] private SpriteRenderer leftSpriteMask;
        [SerializeField] private SpriteRenderer rightSpriteMask;

        [Tooltip("For CountBeforeGame object")]
        [SerializeField] private GameObject countPanelUI;
        [Tooltip("For CountText object")]
        [SerializeField] private Text countTextUI;

        public List<Collider2D> colliderOffList = new List<Collider2D>();

        /// <summary>
        /// Makes LoadNextLevel and ReloadLevel act only once.
        /// </summary>
        private bool b_loadScene = false;

        /// <summary>
        /// Функция проверки на победу
        /// </summary>
        public override void LevelConditionToFinish()
        {

        }

        /// <summary>
        /// Функция окончания уровня
        /// </summary>
        public override void LevelFinish()
        {
            StartCoroutine("EnumFinish");
        }


        /// <summary>
        /// Дополнительная функция для доп настроек
        /// </summary>
        public override void LevelImplementation()
        {

        }


        /// <summary>
        /// Функция загрузки следующего уровня
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // Clearing repeatLevel makes the next level start with its slide-in intro.
                GameController.repeatLevel = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = "";
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }


        /// <summary>
        /// Функция перезагрузки этого уровня
        /// </summary>
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // Set so that after the reload StartLevel skips the slide-in and goes straight to
                // the countdown.
                GameController.repeatLevel = true;               
                dataController.Save();
                SavePrefs.ExitTime = "";
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ReloadLevelIfLose()
        {
            GameController.repeatLevel = true;
            dataController.Save();
            // Stores the current time value before the reload.
            SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
            SceneManager.LoadSceneAsync("Level" + (levelInfoGame.currentNameScene));
        }


        /// <summary>
        /// Функция сброса объекта
        /// </summary>
        public override void ResetObject(GameObject obj)
        {

        }

        /// <summary>
        /// Функция начала уровня
        /// </summary>
        public override void StartLevel()
        {
            // On a repeat the panel is placed at the origin at once; otherwise it slides there
            // over 1.8 s and the masks and countdown start when the tween ends.
            if (GameController.repeatLevel)
            {
                questPanel.transform.position = Vector3.zero;
                leftSpriteMask.enabled = true;
                rightSpriteMask.enabled = true;
                CountBeforeStart();
            }
            else
                questPanel.DOMove(new Vector3(0f, 0f, 0f), 1.8f).OnComplete(() =>
                {
                    leftSpriteMask.enabled = true;
                    rightSpriteMask.enabled = true;
                    CountBeforeStart();
                });
        }


        /// <summary>
        /// Функция движения объекта
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {

        }


        /// <summary>
        /// Функция взаимодействия с объектами
        /// </summary>
        public override void TapObject(GameObject obj)
        {

        }

        private void CountBeforeStart()
        {
            StartCoroutine("EnumCountBeforeStart");
        }

        /// <summary>
        /// Each digit shows for 1.5 s while shrinking to zero, and the scale is reset to one before
        /// the next digit; the first digit uses whatever scale the text already has. After 4.5 s
        /// the game is flagged as started and the safe cracker is set up.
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

            gameController.endCountBeforeStart = true;
            safeCrackerController.Setup();
            yield return null;
        }

        IEnumerator EnumFinish()
        {
            // Sets isWin and shows the win text at full scale for 1 s, shrinks it over 1 s, then
            // removes the masks and moves the panel off to (0, 9.25, 2); the door opens only when
            // that move ends.
            if (SoundController.Instance != null)
                SoundController.Instance.PlayMainSound(GameSound.Win);
            gameController.isWin = true;
            TranslateTexts.YouWinText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1);
            yield return new WaitForSeconds(1f);
            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;
            questPanel.DOMove(new Vector3(0f, 9.25f, 2f), 1f).OnComplete(() =>
            {
                doorController.OpenDoor();
            });
        }

        public override void GameOver()
        {
            // Stopping by name first means a repeated call restarts the sequence instead of
            // running two copies.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        IEnumerator EnumGameOver()
        {
            if (SoundController.Instance != null)
                SoundController.Instance.PlayMainSound(GameSound.Lose);
            // Waits 2 s after the lose sound, hides the masks and quest objects, lifts the panel
            // over 0.5 s, then saves and reloads this scene directly, with repeatLevel cleared so
            // the slide-in intro plays again.
            yield return new WaitForSeconds(2);
            leftSpriteMask.enabled = false;
            rightSpriteMask.enabled = false;
            safeCrackerController.TurnOffAllQuestObjs();
            questPanel.DOMove(new Vector3(0f, 9.25f, 0f), 0.5f).OnComplete(() =>
            {
                GameController.repeatLevel = false;
                dataController.Save();
                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            });
        }
    }
}
