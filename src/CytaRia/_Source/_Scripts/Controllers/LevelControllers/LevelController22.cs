/*
 * Runs a four-piece rotation puzzle. Tapping a piece nudges it by 15 degrees; tapping the Button
 * spins the pieces for a timed run and then checks whether each one ended at zero. EnumTapObject
 * handles both kinds of tap. EnumLevelImplementation animates the spin, records each piece's
 * rounded angle in currentRotationZ, and calls LevelConditionToFinish, which fades the pieces out
 * and opens the door when all of them read zero. If the check fails, the pieces tween back to zero
 * rotation and their colliders and the button collider are re-enabled for another try.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController22 : ILevelController
    {
        /// <summary>
        /// EnumLevelImplementation indexes entries 0 to 3 directly, so the list needs at least four
        /// entries. The finish checks and collider toggles cover every entry.
        /// </summary>
        public List<Level22RotateInfo> rotateInfo = new List<Level22RotateInfo>();
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public BoxCollider2D buttonCollider;

        /// <summary>
        /// Measured in units of t, which grows at twice the frame time, so 5 gives a spin of about
        /// 2.5 seconds; it is reset to 5 at the start of each run.
        /// </summary>
        private float time = 5f;
        float t;
        bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            if (rotateInfo.TrueForAll(p => p.currentRotationZ == 0))
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            // Turning the button collider off stops another spin from starting while the pieces
            // fade.
            buttonCollider.enabled = false;
            rotateInfo.ForEach(p =>  {
                // Each piece fades to alpha 0 over 2 s and is deactivated only when its own fade
                // completes.
                p.gameObject.GetComponent<SpriteRenderer>().DOFade(0, 2).OnComplete(() =>
                {
                    p.gameObject.SetActive(false);
                });
            });

            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // The coroutine is started by its name string, so renaming EnumLevelImplementation
            // breaks this call without a compile error.
            StartCoroutine("EnumLevelImplementation");
        }

        public override void LoadNextLevel()
        {
            if(!b_loadScene)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                // With a numeric currentNameScene of 7, this loads "Level8".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if(!b_loadScene)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose() { }

        public override void ResetObject(GameObject obj)
        {
            if (touchController.questItem.name == "Button")
            {
                // The released button returns to local y -2.1; a press moves it to -2.25 in
                // EnumTapObject.
                touchController.questItem.transform.DOLocalMoveY(-2.1f, 0.3f);
            }
        }

        public override void StartLevel() { }

        public override void SwipeObject(GameObject obj) { }

        public override void TapObject(GameObject obj)
        {
            StartCoroutine("EnumTapObject");
        }

        IEnumerator EnumTapObject()
        {
            // A Button tap disables every piece's collider so nothing can be nudged mid-spin,
            // presses the button, disables the button collider, and starts the spin.
            if (touchController.questItem.name == "Button")
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayOtherSound(21);
                }
                rotateInfo.ForEach(p =>  { p.GetComponent<CircleCollider2D>().enabled = false; });
                touchController.questItem.transform.DOLocalMoveY(-2.25f, 0.3f);
                buttonCollider.enabled = false;
                LevelImplementation();
            }
            else
            {
                // The tapped piece clears its isActive flag, so further taps on it are ignored
                // until every flag is set true again 0.2 s later.
                if (touchController.questItem.GetComponent<Level22RotateInfo>().isActive)
                {
                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayOtherSound(16);
                    }
                    touchController.questItem.GetComponent<Level22RotateInfo>().isActive = false;
                    float currentZ = touchController.questItem.transform.localEulerAngles.z;
                    // This adds 15 degrees to the current angle, so a piece at z 30 turns to 45.
                    touchController.questItem.transform.DOLocalRotate(new Vector3(0, 0, currentZ + 15), 0.15f, RotateMode.Fast);
                    // The 0.2 s wait outlasts the 0.15 s rotate tween, so the nudge has finished
                    // before the pieces accept taps again.
                    yield return new WaitForSeconds(0.2f);
                    rotateInfo.ForEach(p => { p.isActive = true; });
                }
            }
        }

        IEnumerator EnumLevelImplementation()
        {
            // Colliders are also disabled here, so any call into LevelImplementation blocks nudges
            // during the spin, not only calls from a Button tap.
            rotateInfo.ForEach(p =>  { p.GetComponent<CircleCollider2D>().enabled = false; });
            float[] cur = new float[rotateInfo.Count];
            float[] turnedAngles = new float[rotateInfo.Count];
            float[] targets = new float[rotateInfo.Count];
            float[] frameAngles = new float[rotateInfo.Count];
            Vector3[] axis = new Vector3[rotateInfo.Count];

            // localEulerAngles.z is read back in the range 0 to 360, so each start angle is
            // non-negative.
            cur[0] = rotateInfo[0].transform.localEulerAngles.z;
            cur[1] = rotateInfo[1].transform.localEulerAngles.z;
            cur[2] = rotateInfo[2].transform.localEulerAngles.z;
            cur[3] = rotateInfo[3].transform.localEulerAngles.z;

            // Each target lies degreesRotate below the start. For example, a start of 90 with
            // degreesRotate 360 gives a target of -270.
            targets[0] = rotateInfo[0].transform.localEulerAngles.z - rotateInfo[0].degreesRotate;
            targets[1] = rotateInfo[1].transform.localEulerAngles.z - rotateInfo[1].degreesRotate;
            targets[2] = rotateInfo[2].transform.localEulerAngles.z - rotateInfo[2].degreesRotate;
            targets[3] = rotateInfo[3].transform.localEulerAngles.z - rotateInfo[3].degreesRotate;

            float lerpValue = 0;
            t = 0;
            time = 5;
            while (t < time)
            {
                if(SoundController.Instance != null)
                {
                    if(!SoundController.Instance.m_otherMainAudioSource.isPlaying)
                    {
                        SoundController.Instance.PlayMainSound(16);
                    }
                }
                // Doubling deltaTime makes t reach time in half as many seconds.
                t += Time.deltaTime * 2f;
                if (t >= time)
                {
                    // On the last frame the lerp stops a hair short of the exact target instead of
                    // using t / time.
                    lerpValue = 0.9999999f;
                }
                else
                {
                    lerpValue = t / time;
                }

                // The C# remainder keeps the sign of the lerped angle, so angles stay within
                // ±degreesRotate. With a start of 90 and degreesRotate 360, the halfway frame
                // gives -180 + 90 = -90, and the last frame gives about -270.
                frameAngles[0] = Mathf.Lerp(cur[0], targets[0], lerpValue) % rotateInfo[0].degreesRotate;
                frameAngles[1] = Mathf.Lerp(cur[1], targets[1], lerpValue) % rotateInfo[1].degreesRotate;
                frameAngles[2] = Mathf.Lerp(cur[2], targets[2], lerpValue) % rotateInfo[2].degreesRotate;
                frameAngles[3] = Mathf.Lerp(cur[3], targets[3], lerpValue) % rotateInfo[3].degreesRotate;

                rotateInfo[0].transform.localEulerAngles = new Vector3(0, 0, frameAngles[0]);
                rotateInfo[1].transform.localEulerAngles = new Vector3(0, 0, frameAngles[1]);
                rotateInfo[2].transform.localEulerAngles = new Vector3(0, 0, frameAngles[2]);
                rotateInfo[3].transform.localEulerAngles = new Vector3(0, 0, frameAngles[3]);
                // ToAngleAxis returns a non-negative angle about some axis, so the sign of the
                // piece's rotation is lost here. The rounded value is what the zero checks compare
                // against.
                rotateInfo[0].transform.localRotation.ToAngleAxis(out turnedAngles[0], out axis[0]);
                rotateInfo[0].currentRotationZ = Mathf.Round(turnedAngles[0]);
                rotateInfo[1].transform.localRotation.ToAngleAxis(out turnedAngles[1], out axis[1]);
                rotateInfo[1].currentRotationZ = Mathf.Round(turnedAngles[1]);
                rotateInfo[2].transform.localRotation.ToAngleAxis(out turnedAngles[2], out axis[2]);
                rotateInfo[2].currentRotationZ = Mathf.Round(turnedAngles[2]);
                rotateInfo[3].transform.localRotation.ToAngleAxis(out turnedAngles[3], out axis[3]);
                rotateInfo[3].currentRotationZ = Mathf.Round(turnedAngles[3]);
                // The loop yields once per frame, so each pass applies one step of the spin.
                yield return null;
            }

            yield return new WaitForSeconds(0.15f);
            // On success LevelConditionToFinish opens the door itself, and the same test below
            // then ends the coroutine before the reset.
            LevelConditionToFinish();
            if (rotateInfo.TrueForAll(p => p.currentRotationZ == 0))
            {
                yield break;
            }
            // On failure the pieces keep their spun angles for 2 s before the reset.
            yield return new WaitForSeconds(2);

            if (SoundController.Instance != null)
            {
                SoundController.Instance.PlayOtherSound(16);
            }
            rotateInfo.ForEach(p => {
                // Each piece tweens back to zero over 0.2 s. Its completion re-enables that
                // piece's collider and also the button collider, which the first finished tween
                // already turns on.
                p.transform.DOLocalRotate(Vector3.zero, 0.2f).OnComplete(() => 
                {
                    p.GetComponent<CircleCollider2D>().enabled = true;
                    buttonCollider.enabled = true;
                });
            });
        }
    }
}
