/*
 * Runs a level in which pulling a rope swings a big rope left or right, while a wheel held against
 * the big rope builds progress toward the win. The touch controller reports grabs through
 * TapSwipedObject, which keeps the rope transform or marks the wheel as held, and reports releases
 * through ResetSwipedObject. Level87WheelCollider sets b_isWheelCollideRope from its trigger.
 * Update compares the pulled rope with its position in the previous frame; every seventh frame of
 * movement it tweens the big rope and, while the wheel is held, adds to counterForWin. Once that
 * passes 0.45, f_LevelFinish drops the rope parts and LevelFinish opens the door.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController87 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        [SerializeField] float m_timeBeforeMoveBigRope = 1;
        [SerializeField] float m_timeBeforeWheelFall = 2;
        /// <summary>
        /// Local targets for the big rope: left when the pulled rope moved down along this object's
        /// up axis, right otherwise.
        /// </summary>
        [SerializeField] Vector3 m_leftBigRopePos;
        [SerializeField] Vector3 m_rightBigRopePos;
        [SerializeField] Transform m_ropeBig;
        [SerializeField] Collider2D m_wheelCollider;
        [SerializeField] SpriteRenderer m_partOfRopeFade;
        [SerializeField] List<Rigidbody2D> l_partsOfBigRope = new List<Rigidbody2D>();
        [SerializeField] List<Collider2D> l_collidersOff = new List<Collider2D>();
        [SerializeField] List<SpriteRenderer> l_tornRopes = new List<SpriteRenderer>();

        /// <summary>
        /// Written only by Level87WheelCollider's trigger enter and exit callbacks.
        /// </summary>
        public bool b_isWheelCollideRope;
        /// <summary>
        /// True only when the wheel was grabbed while it was already touching the rope.
        /// </summary>
        public bool b_isWeTouchWheel;
        private bool b_loadScene, b_levelFinish;
        private bool b_oneTimeRope = true;

        private Level87WheelCollider m_level87WheelCollider;
        private Level87RopePull m_level87RopePull;
        private Transform m_ropePull;

        /// <summary>
        /// Current y and previous-frame y of the pulled rope; when they are equal, Update skips the
        /// swing logic.
        /// </summary>
        private float m_startRopePos;
        private float m_endRopPos;
        private float m_timeForRope;
        private bool b_dontStopCouratine;
        private bool b_canWin;
        private Vector3 m_endVector;
        /// <summary>
        /// Counts frames of rope movement across both directions; the swing step runs when it
        /// passes 6.
        /// </summary>
        private int counter;
        /// <summary>
        /// Win progress; it grows by one frame's deltaTime per swing step while the wheel is held,
        /// not by elapsed time.
        /// </summary>
        private float counterForWin;

        private void Update()
        {
            // After the finish starts, every later frame does nothing here.
            if (b_levelFinish == false)
            {
                // Losing contact with the rope cancels the wheel hold, so the wheel must be
                // grabbed again while it touches the rope.
                if (b_isWheelCollideRope == false)
                {
                    b_isWeTouchWheel = false;
                }

                //начало
                if (m_ropePull != null)
                {
                    // m_ropePull is set only after a rope grab, so this runs only while a rope
                    // transform is stored.
                    m_startRopePos = m_ropePull.localPosition.y;
                    if (m_startRopePos == m_endRopPos)
                    {
                    }
                    else
                    {
                        // dir is this object's up axis in world space, and toOther is the rope's
                        // move since the last frame; e.g. toOther (0,-0.2,0) with dir (0,1,0)
                        // gives -0.2 and picks the left branch.
                        Vector3 dir = transform.TransformDirection(Vector3.up); //up, we look up
                        Vector3 toOther = m_ropePull.localPosition - m_endVector;

#pragma warning disable RCS1262 // Заменить буквенный щаблон символа юникода.
                        if (Vector3.Dot(dir, toOther) < 0)
#pragma warning restore RCS1262 // Заменить буквенный щаблон символа юникода.
                        {
                            // The counter runs 1 to 7 and then resets, so the tweens restart at
                            // most once every seven moving frames.
                            counter++;
                            if (counter > 6)
                            {
                                counter = 0;

                                // At 60 fps each step adds about 0.0167, so about 28 steps, or
                                // roughly 196 moving frames, are needed to pass 0.45.
                                if (b_isWeTouchWheel == true) counterForWin += Time.deltaTime;

                                m_ropeBig.DOLocalMove(m_leftBigRopePos, 1.5f);

                                // A wheel that is not held but touches the rope turns to -45
                                // degrees on z with the left swing, and to +45 with the right
                                // swing.
                                if (b_isWeTouchWheel == false && b_isWheelCollideRope == true)
                                {
                                    m_wheelCollider.transform.DOLocalRotate(
                                    new Vector3(0, 0, -45), 1.1f).SetEase(Ease.Linear);
                                }

                                if (counterForWin > 0.45f)
                                {
                                    // Set before the coroutine starts, so later frames return
                                    // early and the finish sequence runs only once.
                                    b_levelFinish = true;
                                    // Started by name, so the string must match the coroutine
                                    // method's name exactly.
                                    StartCoroutine("f_LevelFinish");
                                }
                            }
                        }
                        else //move to right
                        {
                            counter++;
                            if (counter > 6)
                            {
                                counter = 0;
                                if (b_isWeTouchWheel == true) counterForWin += Time.deltaTime;

                                m_ropeBig.DOLocalMove(m_rightBigRopePos, 1.5f);
                                if (b_isWeTouchWheel == false && b_isWheelCollideRope == true)
                                {
                                    m_wheelCollider.transform.DOLocalRotate(
                                    new Vector3(0, 0, 45), 1.1f).SetEase(Ease.Linear);
                                }

                                if (counterForWin > 0.45f)
                                {
                                    b_levelFinish = true;
                                    StartCoroutine("f_LevelFinish");
                                }
                            }
                        }
                    }

                    // Saved for the next frame's comparison.
                    m_endRopPos = m_ropePull.localPosition.y;
                    m_endVector = m_ropePull.localPosition;
                }
            }
        }

        public override void LevelConditionToFinish()
        {
        }

        /// <summary>
        /// Sets b_levelFinish again so Update stays idle, disables the listed colliders, fades the
        /// big rope out and the torn ropes in over 2 s, then opens the door.
        /// </summary>
        public override void LevelFinish()
        {
            b_levelFinish = true;

            l_collidersOff.ForEach(p=>p.enabled = false);

            // Each big rope part needs a SpriteRenderer on the same GameObject as its Rigidbody2D.
            l_partsOfBigRope.ForEach(p => p.GetComponent<SpriteRenderer>().DOFade(0, 2.0f));
            for (int i = 0; i < l_tornRopes.Count; i++)
            {
                l_tornRopes[i].DOFade(1.0f, 2.0f);
            }

                doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        /// <summary>
        /// b_loadScene lets only the first call to this method or ReloadLevel act. It logs
        /// completion with the GameController's time on level, which must be on the same object. It
        /// then disables the door, informs a LevelManager if one exists, saves, clears
        /// SavePrefs.ExitTime and loads the next scene; e.g. scene 87 loads Level88.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (b_loadScene == false)
            {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;

                LevelManager lvlManager = FindObjectOfType<LevelManager>();
                if (lvlManager)
                {

                    lvlManager.CompleteLevel();
                }

                dataController.Save();
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        /// <summary>
        /// Shares the b_loadScene guard with LoadNextLevel and reloads the scene with the current
        /// number, without logging or informing the LevelManager.
        /// </summary>
        public override void ReloadLevel()
        {
            if (b_loadScene == false)
            {
                b_loadScene = true;
                doorController.doorCollider.enabled = false;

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
        }

        /// <summary>
        /// Clears the finish and load guards so Update runs and a scene load can happen again.
        /// </summary>
        public override void StartLevel()
        {
            b_levelFinish = false;
            b_loadScene = false;

            b_canWin = false;
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
        }

        /// <summary>
        /// Resets the seven-frame counter and reads both component types from obj. Each call
        /// overwrites both component fields, so grabbing the wheel after the rope sets
        /// m_level87RopePull to null, while m_ropePull keeps the rope transform.
        /// </summary>
        public override void TapSwipedObject(GameObject obj)
        {
            if (obj != null)
            {
                counter = 0;

                m_level87RopePull = obj.GetComponent<Level87RopePull>();
                m_level87WheelCollider = obj.GetComponent<Level87WheelCollider>();

                if (m_level87WheelCollider != null)
                {
                    if (b_isWheelCollideRope == true)
                    {
                        b_isWeTouchWheel = true;
                    }
                }
                if (m_level87RopePull != null)
                {
                    m_ropePull = obj.transform;
                }
            }
        }

        /// <summary>
        /// Ignores obj and clears whichever rope or wheel component field is currently set;
        /// clearing the rope field also stops Update's swing logic by nulling m_ropePull.
        /// </summary>
        public override void ResetSwipedObject(GameObject obj)
        {
            if (m_level87RopePull != null)
            {
                m_level87RopePull = null;
                m_ropePull = null;
                b_oneTimeRope = true;
                m_timeForRope = 0;
            }

            if (m_level87WheelCollider != null)
            {
                m_level87WheelCollider = null;
                b_isWeTouchWheel = false;
            }
        }

        /// <summary>
        /// Fades one rope piece out over 2 s. After 0.9 s it switches the big rope bodies to
        /// Dynamic so physics drops them, and after another 0.4 s it calls LevelFinish.
        /// </summary>
        IEnumerator f_LevelFinish()
        {
            m_partOfRopeFade.DOFade(0, 2.0f);
            yield return new WaitForSeconds(0.9f);
            l_partsOfBigRope.ForEach(p => p.bodyType = RigidbodyType2D.Dynamic);
            yield return new WaitForSeconds(0.4f);
            LevelFinish();
        }
    }
}
