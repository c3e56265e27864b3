/*
 * Runs a quiz round in which a random two-digit number is shown as two digit sprites, and each tap
 * on one of three buttons is scored against a divisibility rule before a new number is drawn.
 * rightAnswers holds the current streak: a correct tap adds one, a wrong tap sets it back to zero,
 * and reaching six switches off the listed colliders and opens the door. StartLevel has to run
 * before the first tap so that currentNum and the sprites are set. Loading and reloading share the
 * b_loadScene guard, so only the first request in a scene saves and loads.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController23 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        //------------------------//
        public List<Collider2D> collidersOff = new List<Collider2D>();
        public Image firstNumImage;
        public Image secondNumImage;
        /// <summary>
        /// Indexed directly by a decimal digit, so it needs an entry for each of 0 through 9.
        /// </summary>
        public Sprite[] spriteNumbers;
        int currentNum;
        /// <summary>
        /// Consecutive correct taps; a wrong tap resets it to zero.
        /// </summary>
        [SerializeField] int rightAnswers;
        /// <summary>
        /// Set by the first load or reload call, so later calls in the same scene do nothing.
        /// </summary>
        bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            // The check is an equality, so the finish runs when the streak first reaches six; a
            // seventh correct tap does not call it again.
            if (rightAnswers == 6)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            collidersOff.ForEach(p => p.enabled = false);
            doorController.OpenDoor();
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
                doorController.doorCollider.enabled = false;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload($"Level{levelInfoGame.currentNameScene}");
            }
        }

        public override void ReloadLevelIfLose() { }

        public override void ResetObject(GameObject obj)
        {
            // Hides the sprite that TapObject turns on.
            obj.GetComponent<SpriteRenderer>().enabled = false;
        }

        public override void StartLevel()
        {
            rightAnswers = 0;
            RandomNumber();
        }

        public override void SwipeObject(GameObject obj)
        {

        }

        public override void TapObject(GameObject obj)
        {
            // Every tapped object has its sprite shown before any scoring, whichever object it is.
            obj.GetComponent<SpriteRenderer>().enabled = true;
            if (obj.name == "ButtonGreen")
            {
                // The number argument is the divisor for the green and red checks.
                CheckRightAnswer(3, "ButtonGreen");
                RandomNumber();
            }
            if (obj.name == "ButtonRed")
            {
                CheckRightAnswer(2, "ButtonRed");
                RandomNumber();
            }
            if (obj.name == "ButtonGrey")
            {
                // The grey rule in CheckRightAnswer tests 2 and 3 directly and does not read this
                // argument.
                CheckRightAnswer(29, "ButtonGrey");
                RandomNumber();
            }
        }

        void RandomNumber()
        {
            // The integer upper bound is exclusive, so currentNum is 11 to 99 and always has
            // exactly two digits, which the two index reads below depend on.
            currentNum = UnityEngine.Random.Range(11, 100);
            List<char> digitChars = new List<char>();
            List<int> numbersIntList = new List<int>();
            string numbersString;

            numbersString = currentNum.ToString();

            for (int i = 0; i < numbersString.Length; i++)
                digitChars.Add(numbersString[i]);

            for (int i = 0; i < digitChars.Count; i++)
                numbersIntList.Add((int)char.GetNumericValue(digitChars[i]));

            // For 47 the digit list is [4, 7], so the first image shows sprite 4 and the second
            // shows sprite 7.
            firstNumImage.sprite = spriteNumbers[numbersIntList[0]];
            secondNumImage.sprite = spriteNumbers[numbersIntList[1]];
        }

        void CheckRightAnswer(int n, string name)
        {
            switch (name)
            {
                case "ButtonGreen":
                    // Green is correct when the number divides by n; with n = 3, 27 grows the
                    // streak and 28 resets it.
                    if (currentNum % n == 0)
                    {
                        rightAnswers++;
                        LevelConditionToFinish();
                    } else
                        rightAnswers = 0;
                    break;

                case "ButtonRed":
                    // Red is correct when the number does not divide by n; with n = 2 that means
                    // odd, so 35 counts and 36 resets.
                    if (currentNum % n != 0)
                    {
                        rightAnswers++;
                        LevelConditionToFinish();
                    } else
                        rightAnswers = 0;
                    break;

                case "ButtonGrey":
                    // Grey is correct when 2 and 3 both divide the number or neither does: 12 and
                    // 25 count, while 14 and 21 reset the streak.
                    if (currentNum % 2 != 0 && currentNum % 3 != 0 || currentNum % 2 == 0 && currentNum % 3 == 0)
                    {
                        rightAnswers++;
                        LevelConditionToFinish();
                    } else
                        rightAnswers = 0;
                    break;
            }
        }
    }
}
