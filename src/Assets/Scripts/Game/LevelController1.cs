/*
 * Runs a level in which time starts to build once a wheel is turned past 90 degrees. While the
 * wheel's z angle is above 90, Update adds to a timer. On the frame the timer crosses
 * timeBeforeFlickOften, it starts chained lamp fades. When those end, LevelConditionToFinish runs
 * EnumOnEnd, which drops the wheel and then calls LevelFinish to open the door. ResetObject puts
 * rotation, timer and tweens back, and b_loadScene lets only one scene load begin.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;

namespace DraleRa
{
    public class LevelController1 : ILevelController
    {
        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public DataController dataController;

        public Transform wheelObject;

        public Collider2D wheelLeftCollider;

        public Collider2D wheelRightCollider;

        public SpriteRenderer lightLampochka;

        public SpriteRenderer firstLampochka;

        [Tooltip("Время перед тем как лампочка начинает мерцать часто")]
        public float timeBeforeFlickOften = 3f;

        public float timer;

        [SerializeField]
        private ITutorialInterface m_tutorial;

        private Sequence mySequence;

        private bool oneTime = true;

        private Vector3 rotationAxis = Vector3.zero;

        private bool flickOften;

        private bool levelEndBool;

        private bool leftColliderOff;

        private bool rightColliderOff;

        private float rotationAngle;

        private bool b_loadScene;

        private void Update()
        {
            // The z of the rotation axis, exactly -1 or 1, records which way the wheel was first
            // turned; oneTime keeps only that first direction until ResetObject sets it again.
            wheelObject.localRotation.ToAngleAxis(out rotationAngle, out rotationAxis);
            if (rotationAxis.z == -1f && oneTime)
            {
                oneTime = false;
                rightColliderOff = true;
            }
            if (rotationAxis.z == 1f && oneTime)
            {
                wheelObject.localRotation.ToAngleAxis(out rotationAngle, out rotationAxis);
                oneTime = false;
                leftColliderOff = true;
            }
            // eulerAngles.z lies in 0 to 360, so any angle above 90 counts; levelEndBool stops the
            // timing once EnumOnEnd passes its first wait.
            if (wheelObject.rotation.eulerAngles.z > 90f && !levelEndBool)
            {
                timer += Time.deltaTime;
                // Fires only on the crossing frame. With the default 3, a timer moving from 2.98
                // to 3.01 passes both tests. On the next frame 3.04 minus a 0.03 step is 3.01,
                // still above 3, so nothing fires again.
                if (timer > timeBeforeFlickOften && timer - Time.deltaTime <= timeBeforeFlickOften)
                {
                    flickOften = true;
                    LevelImplementation();
                }
            }
        }

        private IEnumerator EnumOnEnd()
        {
            yield return new WaitForSeconds(1f);
            levelEndBool = true;
            // Rises to y 3 in 0.3 s, then falls to y -9.6 over 1.8 s; the 1.8 s wait starts with
            // the rise.
            wheelObject.DOLocalMoveY(3f, 0.3f).OnComplete(delegate
            {
                wheelObject.DOLocalMoveY(-9.6f, 1.8f);
            });
            yield return new WaitForSeconds(1.8f);
            LevelFinish();
        }

        public override void LevelConditionToFinish()
        {
            // Stopping by name first restarts the ending from the beginning if it is requested
            // again.
            StopCoroutine("EnumOnEnd");
            StartCoroutine("EnumOnEnd");
        }

        public override void LevelFinish()
        {
            m_tutorial.f_EndTutorial();
            wheelObject.DOLocalMoveY(-9.6f, 1.8f);
            wheelRightCollider.enabled = false;
            wheelLeftCollider.enabled = false;
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            if (flickOften)
            {
                flickOften = false;
                mySequence = DOTween.Sequence();
                firstLampochka.DOFade(0.6f, 0.25f);
                // SetLoops applies to the whole sequence: ten 0.12 s yoyo loops, then four 0.2 s
                // yoyo loops, then a 0.6 s fade to full before the finish request.
                mySequence.Append(lightLampochka.DOFade(1f, 0.12f)).SetLoops(10, LoopType.Yoyo).OnComplete(delegate
                {
                    lightLampochka.DOFade(1f, 0.2f).SetLoops(4, LoopType.Yoyo).OnComplete(delegate
                    {
                        lightLampochka.DOFade(1f, 0.6f).OnComplete(delegate
                        {
                            LevelConditionToFinish();
                        });
                    });
                });
            }
        }

        public override void LoadNextLevel()
        {
            // Repeated calls load only once. The next scene name is "Level" followed by
            // currentNameScene + 1, while ReloadLevel uses currentNameScene unchanged.
            if (!b_loadScene)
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
            // Before the end, every running DOTween tween is cleared and killed, not only this
            // level's, and both lamps fade out. After the end, the drop tweens are left running.
            if (!levelEndBool)
            {
                DOTween.Clear();
                DOTween.KillAll();
                lightLampochka.DOFade(0f, 0.8f);
                firstLampochka.DOFade(0f, 0.5f);
            }
            flickOften = false;
            print("ResetFinger");
            timer = 0f;
            // Rotation, timer and direction flags return to their start values so the next turn is
            // measured from scratch.
            wheelObject.localRotation = Quaternion.identity;
            oneTime = true;
            leftColliderOff = false;
            rightColliderOff = false;
        }

        public override void StartLevel()
        {
            levelEndBool = false;
            flickOften = false;
            timer = 0f;
            // Only the left wheel collider is re-enabled here.
            wheelLeftCollider.enabled = true;
        }

        public override void TapObject(GameObject obj)
        {
            // Any non-null tapped object ends the tutorial.
            if (obj != null)
            {
                m_tutorial.f_EndTutorial();
            }
        }

        public override void SwipeObject(GameObject obj)
        {
        }
    }
}
