/*
 * Runs a code-lock level where a repeating lamp sequence blinks each of four lamps a set number of
 * times, with a sound per blink, and button taps append digits to a code that opens the door once
 * it equals correctCode. StartLevel schedules the lamp sequence every 21 seconds. TapObject feeds
 * digits into LevelConditionToFinish. LevelFinish halts the schedule, the coroutine and every
 * DOTween tween before opening the door. LoadNextLevel and ReloadLevel share the b_loadScene flag,
 * so only the first scene change request of either kind runs.
 */
using System.Linq;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using DraleRa;

using DG.Tweening;


namespace DraleRa
{
    public class LevelController6 : ILevelController
    {
        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public List<GameObject> lamps = new List<GameObject>();

        public List<SpriteRenderer> lampsLights = new List<SpriteRenderer>();

        public DataController dataController;

        public string correctCode = "4251";

        public string currentCode = string.Empty;

        public Collider2D[] buttonsSprites;

        private bool canOpenDoor = false;
        private bool b_loadScene;


        public override void LevelConditionToFinish()
        {
            // currentCode never grows past four characters, because a four-character mismatch is
            // cleared below; for example, taps 4, 2, 5, 1 build "4251" and finish the level, while
            // 4, 2, 5, 2 leave "4252", which is emptied.
            if (currentCode.Length >= 4 && currentCode == correctCode)
            {
                canOpenDoor = true;
                LevelFinish();
            }
            if (currentCode.Length == 4 && currentCode != correctCode)
            {
                currentCode = string.Empty;
            }
        }

        public override void LevelFinish()
        {
            // Disabling every button collider stops further taps from changing currentCode after
            // the door opens.
            for (int i = 0; i < buttonsSprites.Length; i++)
            {
                buttonsSprites[i].enabled = false;
            }
            // CancelInvoke ends the 21-second InvokeRepeating schedule; StopCoroutine by name
            // works because the coroutine was started with the same string.
            CancelInvoke();
            StopCoroutine("EnumLamps");
            // Kills every active DOTween tween, not only this level's lamp fades.
            DOTween.KillAll();
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {

        }

        public override void LoadNextLevel()
        {
            // The flag makes this one-shot: repeated door triggers, or a ReloadLevel call made
            // earlier, leave it without effect.
            if (!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene,
                    GetComponent<GameController>().m_timeOnLevel);

                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // The next scene name is "Level" followed by currentNameScene plus one.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }


        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }


        public override void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
            // Hides the sprite of the touch controller's quest item, which TapObject turns on.
            touchController.questItem.GetComponent<SpriteRenderer>().enabled = false;

            if (!canOpenDoor)
            {
            }



        }

        public override void StartLevel()
        {
            currentCode = string.Empty;
            // The first run is immediate; the lamp sequence lasts 2 + 5.6 + 2.8 + 9.5 + 1 = 20.9
            // seconds, so it ends just before the next 21-second repeat.
            InvokeRepeating("StartEnumLamps", 0, 21f);
        }

        public override void TapObject(GameObject obj)
        {


            // A button whose digit is "4" first clears currentCode, so it always starts a new
            // entry; tapping 1, 2, then 4 leaves "4".
            if (touchController.questItem.GetComponent<Level6ButtonInfo>().num == "4") currentCode = string.Empty;
            touchController.questItem.GetComponent<SpriteRenderer>().enabled = true;
            // The digit is read from the touch controller's quest item rather than from the obj
            // argument.
            currentCode += touchController.questItem.GetComponent<Level6ButtonInfo>().num;
            LevelConditionToFinish();

        }

        private void SortList(List<Transform> list)
        {
            // Moves each element in turn to a random index of the list it has just been removed
            // from.
            System.Random rnd = new System.Random();

            for (int index = 0; index < list.Count; index++)
            {
                Transform value = list[index];
                list.RemoveAt(index);
                list.Insert(rnd.Next(list.Count), value);
            }
        }

        private void StartEnumLamps()
        {
            // Stopping first keeps a single EnumLamps sequence running when the schedule fires
            // again.
            StopCoroutine("EnumLamps");
            StartCoroutine("EnumLamps");
        }

        private IEnumerator EnumLamps()
        {
            yield return new WaitForSeconds(2f);

                   // step is one local shared by every OnStepComplete lambda below and reset
                   // before each lamp; starting at 1, it plays the sound on the 1st, 3rd, 5th...
                   // completed loop, which is each fade up to full alpha.
                   int step = 1;

            // 8 yoyo loops of 0.7 s take the 5.6 s waited below and give four sounds; the lamps in
            // turn give 4, 2, 5 and 1 sounds, the same digits as correctCode.
            lampsLights[0]
                .DOFade(1f, 0.7f)
                .SetLoops(8, LoopType.Yoyo)
                .OnStepComplete(() => {
                    step++;
                    if (step % 2 == 0 && SoundController.Instance != null)
                        SoundController.Instance.PlayMainSound(12);
                });
            
            yield return new WaitForSeconds(5.6f);

            step = 1;

            lampsLights[1]
                .DOFade(1f, 0.7f)
                .SetLoops(4, LoopType.Yoyo)
                .OnStepComplete(() => {
                    step++;
                    if (step % 2 == 0 && SoundController.Instance != null)
                        SoundController.Instance.PlayMainSound(12);
                });

            yield return new WaitForSeconds(2.8f);

            step = 1;

            lampsLights[2]
                .DOFade(1f, 1f)
                .SetLoops(9, LoopType.Yoyo)
                .OnStepComplete(() => {
                    step++;
                    if (step % 2 == 0 && SoundController.Instance != null)
                        SoundController.Instance.PlayMainSound(12);
                })
                .OnComplete(() =>
                {
                    // An odd count of yoyo loops ends on a fade-in and leaves the lamp lit, so
                    // this fade returns it to 0; the even counts of the first two lamps already
                    // end at their starting alpha.
                    lampsLights[2].DOFade(0f, 0.5f);
                });

            yield return new WaitForSeconds(9.5f);

            step = 1;

            lampsLights[3]
                .DOFade(1f, 1f)
                .SetLoops(1, LoopType.Yoyo)
                .OnStepComplete(() =>
                {
                    step++;
                    if (step % 2 == 0 && SoundController.Instance != null)
                        SoundController.Instance.PlayMainSound(12);
                })
                .OnComplete(() =>
                {
                    lampsLights[3].DOFade(0f, 0.5f);
                });

            yield return new WaitForSeconds(1f);
        }

        public override void SwipeObject(GameObject obj)
        {

        }
    }
}
