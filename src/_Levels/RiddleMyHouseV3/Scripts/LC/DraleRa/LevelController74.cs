/*
 * Runs a sliding-tile puzzle level: it brings the quest panel in, runs a 3-2-1 countdown, and then
 * unlocks the ST_PuzzleDisplay tiles for play. StartLevel tweens the panel to the world origin, or
 * snaps it there when the level is being repeated, and then starts the countdown coroutine.
 * LevelFinish and GameOver each disable tile colliders, show a result text on the same countdown
 * label, and move the panel up out of view. After a win the door opens. After a loss the scene
 * reloads directly. LoadNextLevel and ReloadLevel share the b_loadScene guard, so only the first
 * scene change per level goes through.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;

namespace DraleRa
{
    public class LevelController74 : ILevelController
    {
        public Transform questPanel;
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public GameController gameController;

        [SerializeField]
        private ST_PuzzleDisplay puzzleDisplay;
        [SerializeField]
        private GameObject countPanelUI;
        [SerializeField]
        private Text countTextUI;
        /// <summary>
        /// Set by LoadNextLevel or ReloadLevel, whichever runs first, and never cleared in this
        /// class, so any later call to either one does nothing.
        /// </summary>
        private bool b_loadScene;

        // Level finished.
        public override void LevelConditionToFinish()
        {
        }

        // Functions for selecting, linking and handling the door to click and go to the next level.
        public override void LevelFinish()
        {
            // The coroutine is started by its string name, which is also the name a StopCoroutine
            // call would need to stop it.
            StartCoroutine("EnumFinish");
        }

        // Implementation the level to perform the logic of the given level.
        public override void LevelImplementation()
        {
        }

        // Load next level.
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // The time on level is read from the GameController component on this same
                // GameObject, not from the gameController field.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                // Clearing repeatLevel makes StartLevel in the next scene play the full 1.8 second
                // panel tween instead of snapping the panel into place.
                GameController.repeatLevel = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                // The target scene name is "Level" followed by currentNameScene plus one.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        // Reload level.
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                // Setting repeatLevel makes StartLevel in the reloaded scene place the panel at
                // the origin at once, so a replay goes straight to the countdown.
                GameController.repeatLevel = true;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        // This function is used to reload the level if lose.
        public override void ReloadLevelIfLose()
        {
        }

        // This function is used to reset the triggered object interaction.
        public override void ResetObject(GameObject obj)
        {
        }

        // Starting the level, where performs the necessary actions and set variables, objects, etc...
        public override void StartLevel()
        {
            // Both branches end in CountBeforeStart. The first-play branch waits for the tween's
            // OnComplete callback before calling it.
            if (GameController.repeatLevel)
            {
                questPanel.transform.position = Vector3.zero;
                CountBeforeStart();
            }
            else
                questPanel.DOMove(new Vector3(0f, 0f, 0f), 1.8f).OnComplete(() => { CountBeforeStart(); });
        }

        // This function allows to swipe a target object.
        public override void SwipeObject(GameObject obj)
        {
        }

        // This function allows to tap a target object.
        public override void TapObject(GameObject obj)
        {
        }

        private void CountBeforeStart()
        {
            StartCoroutine("EnumCountBeforeStart");
        }

        /// <summary>
        /// Shows 3, 2 and 1 for 1.5 seconds each, about 4.5 seconds in all. Each digit shrinks to
        /// zero scale over the time it is shown. Puzzle input stays locked until the end.
        /// </summary>
        IEnumerator EnumCountBeforeStart()
        {
            countPanelUI.SetActive(true);
            countTextUI.text = "3";
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "2";
            // The previous DOScale left the label at zero scale, so it is restored before the next
            // digit can be seen.
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);

            countTextUI.text = "1";
            countTextUI.transform.localScale = Vector3.one;
            countTextUI.rectTransform.DOScale(Vector3.zero, 1.5f);
            yield return new WaitForSeconds(1.5f);
            
            // Tiles are enabled only after the last digit. canMove is set last, after whitePart is
            // hidden and endCountBeforeStart is raised on the game controller.
            puzzleDisplay.allPuzzleTile.ForEach(p => { p.enabled = true; });
            puzzleDisplay.whitePart.enabled = false;
            gameController.endCountBeforeStart = true;
            puzzleDisplay.canMove = true;
            yield return null;
        }

        IEnumerator EnumFinish()
        {
            // Turns off the MeshCollider on each tile that has one, so the finished board no
            // longer takes clicks. Tiles without a MeshCollider are skipped.
            puzzleDisplay.allPuzzleTile.ForEach(p => { if (p.GetComponent<MeshCollider>()) p.GetComponent<MeshCollider>().enabled = false; });
            if (SoundController.Instance != null)
                SoundController.Instance.PlayMainSound(GameSound.Win);
            gameController.isWin = true;

            // The countdown label is reused for the win text. Its scale is reset because the last
            // countdown tween left it at zero.
            TranslateTexts.YouWinText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            yield return new WaitForSeconds(1f);

            // The text is shown for 1 second and then shrinks over 1 second. The code then waits
            // for that shrink to end before the panel moves.
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);

            yield return new WaitForSeconds(1f);

            // The door opens only when the panel has finished rising to y 9.25 at z 2.
            questPanel.DOMove(new Vector3(0f, 9.25f, 2f), 1f).OnComplete(() =>
            {
                doorController.OpenDoor();
            });
        }

        /////// Lose functions ///////

        public override void GameOver()
        {
            // Stopping by name first means a repeated GameOver call restarts the lose sequence
            // instead of running two copies at once.
            StopCoroutine("EnumGameOver");
            StartCoroutine("EnumGameOver");
        }

        IEnumerator EnumGameOver()
        {
            puzzleDisplay.allPuzzleTile.ForEach(p => { if (p.GetComponent<MeshCollider>()) p.GetComponent<MeshCollider>().enabled = false; });
            if (SoundController.Instance != null)
                SoundController.Instance.PlayMainSound(GameSound.Lose);

            TranslateTexts.GameOverText(countTextUI);
            countTextUI.transform.localScale = Vector3.one;
            // The lose text stays up 2 seconds, one second longer than the win text.
            yield return new WaitForSeconds(2f);
            countTextUI.rectTransform.DOScale(Vector3.zero, 1f);

            yield return new WaitForSeconds(1f);

            // This tween rises to z 0 in 0.5 seconds, while the win tween goes to z 2 in 1 second.
            questPanel.DOMove(new Vector3(0f, 9.25f, 0f), 0.5f).OnComplete(() =>
            {
                // The reload bypasses f_LoadNextSceneOrReload and b_loadScene. repeatLevel is
                // cleared, so the reloaded level plays the full intro tween again.
                GameController.repeatLevel = false;
                dataController.Save();
                // The SetTime value from the GameController component is saved to SavePrefs before
                // the scene is loaded.
                SavePrefs.CurrentTimeBeforeUse = GetComponent<GameController>().SetTime;
                SceneManager.LoadSceneAsync("Level" + levelInfoGame.currentNameScene);
            });
        }
    }
}
