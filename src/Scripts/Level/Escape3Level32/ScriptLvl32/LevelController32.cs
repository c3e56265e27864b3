/*
 * Runs a puzzle where four projector buttons rearrange the code buttons, and the code buttons
 * enter a code that opens the door. Tapping a projector toggles its light. Turning one on restores
 * the button and point lists from copies taken in StartLevel, shuffles the points and moves every
 * button except the projector's numStatic one onto them. Code buttons only register while no
 * projector is active; each tap appends the button's Level6ButtonInfo num to currentCode for
 * LevelConditionToFinish to check. LoadNextLevel and ReloadLevel share the b_loadScene flag, so
 * only the first of them loads a scene.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa
{
    public class LevelController32 : ILevelController
    {
        [SerializeField]
        public LevelInfoGame levelInfoGame;
        [SerializeField]
        public DoorController doorController;
        [SerializeField]
        public TouchController touchController;
        [SerializeField]
        public DataController dataController;

        /// <summary>
        /// Compared with currentCode once the entry has four or more characters.
        /// </summary>
        public string correctCode = "3859";
        /// <summary>
        /// A tapped digit equal to this value clears the entry before it is appended, so that digit
        /// restarts the code.
        /// </summary>
        public string firstNumber = string.Empty;
        public string currentCode = string.Empty;

        private bool canOpenDoor = false;

        /// <summary>
        /// Colliders of the code buttons, which are disabled and faded out when the puzzle is
        /// solved.
        /// </summary>
        public List<Collider2D> buttonsCollidersList = new List<Collider2D>();
        /// <summary>
        /// Code button transforms; SetPostionButtons temporarily shrinks this list, and it is
        /// rebuilt from firstButtonsList.
        /// </summary>
        public List<Transform> buttonTransform = new List<Transform>();
        /// <summary>
        /// Candidate positions for the code buttons; they are shuffled and shrunk in the same way
        /// and rebuilt from firstPositionList.
        /// </summary>
        public List<Transform> pointsToAppearList = new List<Transform>();
        public List<Level32ButtonInfo> projectorsList = new List<Level32ButtonInfo>();
        /// <summary>
        /// Reference copies of the initial list contents, filled by StartLevel.
        /// SetStartParametersOfLists rebuilds the working lists from them, so if StartLevel has not
        /// run first, any projector tap empties both lists.
        /// </summary>
        private List<Transform> firstPositionList = new List<Transform>();
        private List<Transform> firstButtonsList = new List<Transform>();
        /// <summary>
        /// One light per projector, indexed 0 to 3 for Button1 to Button4; TapObject needs at least
        /// four entries.
        /// </summary>
        public List<SpriteRenderer> lightsProjectorsList = new List<SpriteRenderer>();

        /// <summary>
        /// The numStatic value of the last projector switched on; that button is kept out of the
        /// shuffle.
        /// </summary>
        public int numStatic;

        [SerializeField]
        private RateUs m_rateUs;

        private bool b_loadScene = false;

        public override void LevelConditionToFinish()
        {
            // Example: the taps 3, 8, 5, 9 build "3859", which equals correctCode and finishes the
            // level. The taps 1, 2, 3, 4 reach length 4 without a match, so the entry is cleared.
            if (currentCode.Length >= 4 && currentCode == correctCode)
            {
                canOpenDoor = true;
                LevelFinish();
            }
            else if (currentCode.Length == 4 && currentCode != correctCode)
                currentCode = string.Empty;
        }

        public override void LevelFinish()
        {
            lightsProjectorsList.ForEach(p => p.enabled = false);
            projectorsList.ForEach(p => p.GetComponent<BoxCollider2D>().enabled = false);
            buttonsCollidersList.ForEach(p => p.enabled = false);
            // Fades the code buttons' sprites to transparent over 1.5 seconds with DOTween, after
            // their colliders have stopped accepting taps.
            buttonsCollidersList.ForEach(p => p.GetComponent<SpriteRenderer>().DOFade(0, 1.5f));
            m_rateUs.f_OpenRateUsWindow();
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
        }

        public override void LoadNextLevel()
        {
            if (b_loadScene != true)
            {
                b_loadScene = true;
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);
                doorController.doorCollider.enabled = false;
                if (FindObjectOfType<LevelManager>())
                    FindObjectOfType<LevelManager>().CompleteLevel();
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if (b_loadScene != true)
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
            // Hides the pressed-state child sprite shown by TapObject; objects without a
            // Button_Push child are ignored.
            if (obj.transform.Find("Button_Push") != null)
                obj.transform.Find("Button_Push").GetComponent<SpriteRenderer>().enabled = false;
        }

        public override void StartLevel()
        {
            // Copies the inspector-set contents of the working lists into the reference lists. The
            // same Transform objects end up in both, so only the list membership and order are
            // preserved.
            currentCode = string.Empty;
            for (int i = 0; i < pointsToAppearList.Count; i++)
                firstPositionList.Add(pointsToAppearList[i]);

            for (int i = 0; i < buttonTransform.Count; i++)
                firstButtonsList.Add(buttonTransform[i]);
        }

        public override void SwipeObject(GameObject obj)
        {
        }

        public override void TapObject(GameObject obj)
        {
            if (obj.name == "Button1")
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(0);

                // Tapping the active projector again switches it off and puts each button back at
                // the point with the same index in the restored lists.
                if (obj.GetComponent<Level32ButtonInfo>().isActive == true)
                {
                    lightsProjectorsList[0].enabled = false;
                    obj.GetComponent<Level32ButtonInfo>().isActive = false;
                    SetStartParametersOfLists();
                    for (int j = 0; j < buttonTransform.Count; j++)
                        buttonTransform[j].localPosition = pointsToAppearList[j].localPosition;
                }
                else
                {
                    // Switching a projector on first resets all buttons. It then clears every
                    // projector's flag and light so only this one stays lit, and finally
                    // reshuffles around its numStatic button.
                    SetStartParametersOfLists();
                    for (int j = 0; j < buttonTransform.Count; j++)
                        buttonTransform[j].localPosition = pointsToAppearList[j].localPosition;
                    projectorsList.ForEach(p => p.isActive = false);
                    lightsProjectorsList.ForEach(p => p.enabled = false);
                    lightsProjectorsList[0].enabled = true;
                    obj.GetComponent<Level32ButtonInfo>().isActive = true;
                    numStatic = obj.GetComponent<Level32ButtonInfo>().numStatic;
                    SetPostionButtons(numStatic);
                }
            }
            else if (obj.name == "Button2")
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(0);

                // Same toggle as Button1 but with light index 1; Button3 and Button4 follow with
                // indices 2 and 3.
                if (obj.GetComponent<Level32ButtonInfo>().isActive == true)
                {
                    lightsProjectorsList[1].enabled = false;
                    obj.GetComponent<Level32ButtonInfo>().isActive = false;
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                }
                else
                {
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                    projectorsList.ForEach(p => p.isActive = false);
                    lightsProjectorsList.ForEach(p => p.enabled = false);
                    lightsProjectorsList[1].enabled = true;
                    obj.GetComponent<Level32ButtonInfo>().isActive = true;
                    numStatic = obj.GetComponent<Level32ButtonInfo>().numStatic;
                    SetPostionButtons(numStatic);
                }
            }
            else if (obj.name == "Button3")
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(0);

                if (obj.GetComponent<Level32ButtonInfo>().isActive == true)
                {
                    if (SoundController.Instance != null)
                        SoundController.Instance.PlayOtherSound(0);

                    lightsProjectorsList[2].enabled = false;
                    obj.GetComponent<Level32ButtonInfo>().isActive = false;
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                }
                else
                {
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                    projectorsList.ForEach(p => p.isActive = false);
                    lightsProjectorsList.ForEach(p => p.enabled = false);
                    lightsProjectorsList[2].enabled = true;
                    obj.GetComponent<Level32ButtonInfo>().isActive = true;
                    numStatic = obj.GetComponent<Level32ButtonInfo>().numStatic;
                    SetPostionButtons(numStatic);
                }
            }
            else if (obj.name == "Button4")
            {
                if (SoundController.Instance != null)
                    SoundController.Instance.PlayOtherSound(0);

                if (obj.GetComponent<Level32ButtonInfo>().isActive == true)
                {
                    lightsProjectorsList[3].enabled = false;
                    obj.GetComponent<Level32ButtonInfo>().isActive = false;
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                }
                else
                {
                    SetStartParametersOfLists();
                    for (int i = 0; i < buttonTransform.Count; i++)
                        buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
                    projectorsList.ForEach(p => p.isActive = false);
                    lightsProjectorsList.ForEach(p => p.enabled = false);
                    lightsProjectorsList[3].enabled = true;
                    obj.GetComponent<Level32ButtonInfo>().isActive = true;
                    numStatic = obj.GetComponent<Level32ButtonInfo>().numStatic;
                    SetPostionButtons(numStatic);
                }
            }
            else if (projectorsList.TrueForAll(p => p.isActive == false))
            {
                // Reached for any other object, and only while every projector is off: shows the
                // button's Button_Push child as pressed, then records its digit.
                obj.transform.Find("Button_Push").GetComponent<SpriteRenderer>().enabled = true;
                // Example: if firstNumber is "3" and currentCode is "38", tapping 3 clears the
                // entry, which then becomes "3".
                if (obj.GetComponent<Level6ButtonInfo>().num == firstNumber)
                    currentCode = string.Empty;
                currentCode += obj.GetComponent<Level6ButtonInfo>().num;
                LevelConditionToFinish();
            }
        }

        private void SortList(List<Transform> A)
        {
            // Each pass removes the element at index i and reinserts it at a random index below
            // the shortened list's count, so an element can move more than once. The result is a
            // random reordering of the same Transforms.
            System.Random rnd = new System.Random();
            for (int i = 0; i < A.Count; i++)
            {
                var temp = A[i];
                A.RemoveAt(i);
                A.Insert(rnd.Next(A.Count), temp);
            }
        }

        private void SetPostionButtons(int numStatic)
        {
            SortList(pointsToAppearList);
            // Drops the button named after numStatic, for example "2" for numStatic 2, so that
            // button keeps the position the caller has just given it.
            for (int i = 0; i < buttonTransform.Count; i++)
                if (buttonTransform[i].name == numStatic.ToString())
                    buttonTransform.RemoveAt(i);
            // Drops the point named "Point" plus numStatic, for example "Point2", so no other
            // button is moved onto it.
            for (int i = 0; i < pointsToAppearList.Count; i++)
                if (pointsToAppearList[i].name == "Point" + numStatic.ToString())
                    pointsToAppearList.RemoveAt(i);

            // Pairs the remaining buttons with the shuffled points by index; pointsToAppearList
            // must hold at least as many entries as buttonTransform.
            for (int i = 0; i < buttonTransform.Count; i++)
                buttonTransform[i].localPosition = pointsToAppearList[i].localPosition;
            // Restores both lists to their full, original order; the new positions stay on the
            // Transforms.
            SetStartParametersOfLists();
        }

        private void SetStartParametersOfLists()
        {
            // Rebuilds the working lists from the reference copies, undoing the removals and the
            // shuffle.
            buttonTransform.Clear();
            pointsToAppearList.Clear();
            for (int i = 0; i < firstButtonsList.Count; i++)
                buttonTransform.Add(firstButtonsList[i]);
            for (int i = 0; i < firstPositionList.Count; i++)
                pointsToAppearList.Add(firstPositionList[i]);
        }
    }
}
