/*
 * Runs a two-block rotation puzzle in which the player turns pieces that snap to the nearest
 * allowed angle, and the level is won once every piece in both blocks rests at rotation zero.
 * ResetObject starts EnumRotateFinish, which animates the snap, records the piece's final angle
 * and then calls LevelConditionToFinish. That check locks or unlocks each block's colliders, sets
 * the two solved flags and calls LevelFinish when both are set. Tapping the button runs
 * ChangeScenes, which swaps the two quest panels; it keeps solved blocks locked by reading the
 * same flags.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController33 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        /// <summary>
        /// Список углов верных поворотов
        /// </summary>
        public List<float> pointsAngleList = new List<float>();

        /// <summary>
        /// Список первого блока вращающихся объектов
        /// </summary>
        public List<Level33RotateInfo> objectsFirstList = new List<Level33RotateInfo>();

        /// <summary>
        /// Список второго блока вращающихся объектов
        /// </summary>
        public List<Level33RotateInfo> objectsSecondList = new List<Level33RotateInfo>();

        /// <summary>
        /// The two quest panels take turns on screen, and both LevelFinish and ChangeScenes decide
        /// which one to move by checking which is active in the hierarchy.
        /// </summary>
        public GameObject objQuestFirst;
        public GameObject objQuestSecond;
        public GameObject objBlackBack;

        public Transform trSkeleton;
        /// <summary>
        /// Waypoints for trSkeleton, followed linearly over 3 seconds after it is reset to local
        /// position (0, -9, 0).
        /// </summary>
        public Vector3[] pathhSkeleton;
        /// <summary>
        /// Collider of the panel-swap button; LevelFinish disables it so no further swaps start.
        /// </summary>
        public Collider2D buttonColliderOff;

        /// <summary>
        /// Reused as the out targets of ToAngleAxis in EnumRotateFinish.
        /// </summary>
        private float rotationAngle = 0;
        private Vector3 rotationAxis = Vector3.zero;

        /// <summary>
        /// Timer state for EnumRotateFinish; the initial value of time is overwritten with 0.7
        /// before it is read.
        /// </summary>
        private float t = 0;
        private float time = 5;

        /// <summary>
        /// Solved flags per block: set by LevelConditionToFinish, they make the success sound play
        /// only on the change to solved and tell ChangeScenes which colliders to re-enable.
        /// </summary>
        private bool firstRightBool = false;
        private bool secondRightBool = false;
        /// <summary>
        /// Makes LoadNextLevel and ReloadLevel act only once; neither path clears it.
        /// </summary>
        private bool b_loadScene = false;
        /// <summary>
        /// False while ChangeScenes runs, so further taps on the button are ignored.
        /// </summary>
        private bool canChangeScenes = true;


        /// <summary>
        /// Функция проверки на победу
        /// </summary>
        public override void LevelConditionToFinish()
        {
            // TrueForAll returns true for an empty list, so an empty block counts as solved; the
            // test is exact equality with the angle stored by EnumRotateFinish.
            if (objectsFirstList.TrueForAll(p => p.currentRotation == 0))
            {
                objectsFirstList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = false; });
                if (!firstRightBool && SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(23);
                firstRightBool = true;
            }
            else
            {
                // Unsolved block: colliders come back on because EnumRotateFinish turned off every
                // collider of both blocks before snapping.
                objectsFirstList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = true; });
                firstRightBool = false;
            }

            if (objectsSecondList.TrueForAll(p => p.currentRotation == 0))
            {
                objectsSecondList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = false; });
                if (!secondRightBool && SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(23);
                secondRightBool = true;
            }
            else
            {
                objectsSecondList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = true; });
                secondRightBool = false;
            }

            // Runs after every snap, so LevelFinish is reached as soon as the last piece reaches
            // zero.
            if (secondRightBool && firstRightBool)
            {
                LevelFinish();
            }
        }

        /// <summary>
        /// Функция окончания уровня
        /// </summary>
        public override void LevelFinish()
        {
            // Disables the swap button, then slides the visible quest panel up to y = 10 over 1.5
            // s and hides it.
            buttonColliderOff.enabled = false;
            if (objQuestFirst.activeInHierarchy)
                objQuestFirst.transform.DOMoveY(10, 1.5f).OnComplete(() => { objQuestFirst.SetActive(false); });
            else
                objQuestSecond.transform.DOMoveY(10, 1.5f).OnComplete(() => { objQuestSecond.SetActive(false); });

            trSkeleton.transform.localPosition = new Vector3(0, -9, 0);
            trSkeleton.DOPath(pathhSkeleton, 3, PathType.Linear, PathMode.Sidescroller2D);

            doorController.OpenDoor();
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
            // Guard against a second load if this is triggered again before the scene changes.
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
                SavePrefs.ExitTime = "";
                // Saves first, then asks GameController to load the scene named from "Level" and
                // currentNameScene + 1.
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
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = "";
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override void ReloadLevelIfLose()
        {
        }


        /// <summary>
        /// Функция сброса объекта
        /// </summary>
        public override void ResetObject(GameObject obj)
        {
            // A release on the button only moves it back to local y -2.1; any other object is
            // snapped to the nearest allowed angle.
            if (obj.name == "Button")
            {
                buttonColliderOff.transform.DOLocalMoveY(-2.1f, .1f);
            }
            else
                StartCoroutine(EnumRotateFinish(obj.transform));
        }


        /// <summary>
        /// Функция начала уровня
        /// </summary>
        public override void StartLevel()
        {
            firstRightBool = false;
            secondRightBool = false;
            canChangeScenes = true;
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
            // Started by name; canChangeScenes stops a second swap from overlapping a running one.
            if (obj.name == "Button" && canChangeScenes)
                StartCoroutine("ChangeScenes");
        }

        /// <summary>
        /// Snaps one piece to the nearest entry of pointsAngleList over 0.7 s, stores its final
        /// angle in Level33RotateInfo.currentRotation and then re-runs the win check.
        /// </summary>
        IEnumerator EnumRotateFinish(Transform obj)
        {
            // Every piece of both blocks is locked during the snap; LevelConditionToFinish
            // re-enables only the unsolved blocks.
            objectsFirstList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = false; });
            objectsSecondList.ForEach(g => { g.GetComponent<PolygonCollider2D>().enabled = false; });

            // ToAngleAxis gives a positive angle and an axis; multiplying by the axis z turns a
            // pure z rotation into a signed angle, for example 90° about (0, 0, -1) becomes -90.
            obj.transform.localRotation.ToAngleAxis(out rotationAngle, out rotationAxis);
            rotationAngle *= rotationAxis.z;

            float number = rotationAngle;
            // Picks the list entry closest to the current angle: with entries 0, 90, 180, 270 and
            // an angle of 100 it returns 90. On a tie the later entry wins, because the comparison
            // is strict; an empty list makes Aggregate throw.
            float needPos = pointsAngleList.Aggregate((x, y) => System.Math.Abs(x - number) < System.Math.Abs(y - number) ? x : y);
            float fraction = 0;
            t = 0;
            time = 0.7f;

            if (SoundController.Instance != null)
                SoundController.Instance.PlayOtherSound(16);
            while (t < time)
            {
                t += Time.deltaTime;
                // On the last frame the fraction is held just below 1 instead of t / time
                // overshooting.
                if (t >= time)
                    fraction = 0.9999999f;
                else
                    fraction = t / time;
                // Interpolates from the current angle each frame, so the remaining gap shrinks in
                // steps and the piece eases in; LerpAngle takes the shorter way around 360°.
                var angle = Mathf.LerpAngle(obj.localEulerAngles.z, needPos, fraction);
                obj.transform.localEulerAngles = new Vector3(0, 0, angle);
                yield return null;
            }
            // Stores the angle from ToAngleAxis, which is unsigned, so a piece counts as solved
            // only if its angle is exactly 0 here.
            obj.transform.localRotation.ToAngleAxis(out obj.GetComponent<Level33RotateInfo>().currentRotation, out rotationAxis);

            // Short pause after the snap before the win check runs.
            yield return new WaitForSeconds(.1f);
            LevelConditionToFinish();
        }

        IEnumerator ChangeScenes()
        {
            // Locks all pieces and the button for the whole 3 second swap.
            objectsFirstList.ForEach(p => { p.GetComponent<PolygonCollider2D>().enabled = false; });
            objectsSecondList.ForEach(p => { p.GetComponent<PolygonCollider2D>().enabled = false; });
            canChangeScenes = false;

            buttonColliderOff.transform.DOLocalMoveY(-2.25f, .1f);
            objBlackBack.SetActive(true);

            if (SoundController.Instance != null)
                SoundController.Instance.PlayOtherSound(15);

            // Lifts the panel that is visible now; the OnComplete hides it 1.5 s later.
            if (objQuestFirst.activeInHierarchy)
                objQuestFirst.transform.DOMoveY(10, 1.5f).OnComplete(() => { objQuestFirst.SetActive(false); });
            else
                objQuestSecond.transform.DOMoveY(10, 1.5f).OnComplete(() => { objQuestSecond.SetActive(false); });

            trSkeleton.transform.localPosition = new Vector3(0, -9, 0);
            trSkeleton.DOPath(pathhSkeleton, 3, PathType.Linear, PathMode.Sidescroller2D);

            yield return new WaitForSeconds(.5f);
            // After 0.5 s the old panel is still active because its tween has not finished, so
            // this branch brings in the other panel from local y -10 and raises it to world y 2.3
            // over 2 s.
            if (objQuestFirst.activeInHierarchy)
            {
                objQuestSecond.SetActive(true);
                objQuestSecond.transform.localPosition = new Vector3(0, -10, 0);
                objQuestSecond.transform.DOMoveY(2.3f, 2);
            }
            else
            {
                objQuestFirst.SetActive(true);
                objQuestFirst.transform.localPosition = new Vector3(0, -10, 0);
                objQuestFirst.transform.DOMoveY(2.3f, 2);
            }

            // After the remaining 2.5 s only the unsolved blocks become rotatable again, then the
            // overlay hides and taps are accepted.
            yield return new WaitForSeconds(2.5f);
            if (!firstRightBool)
                objectsFirstList.ForEach(p => { p.GetComponent<PolygonCollider2D>().enabled = true; });
            if (!secondRightBool)
                objectsSecondList.ForEach(p => { p.GetComponent<PolygonCollider2D>().enabled = true; });
            objBlackBack.SetActive(false);
            canChangeScenes = true;
        }
    }
}
