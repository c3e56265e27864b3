/*
 * Runs a code-entry puzzle: taps on digit buttons append their number to currentCode, and
 * LevelConditionToFinish compares it to correctCode after each tap. A match opens the door once; a
 * full-length mismatch flashes an error and clears the entry. Tapping "Button" opens the code
 * panel and disables the scene colliders, while "ExitCodeButton" re-enables them and closes the
 * panel. LoadNextLevel and ReloadLevel share b_loadScene so that only the first of them starts a
 * scene load.
 */
using System;
using UnityEngine;

namespace DraleRa
{
    public class LevelController55 : ILevelController
    {
        public string correctCode = "21";
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        public string firstNumber = String.Empty;
        public string currentCode = String.Empty;
        private bool b_loadScene;
        public CodePanel codePanel;
        public Collider2D[] buttonsSprites;

        private bool canOpenDoor;
        private Level6ButtonInfo buttonInfo;

        public override void LevelConditionToFinish()
        {
            // With correctCode "21", taps "2" then "1" give "21" and open the door; canOpenDoor
            // keeps a repeated match from running this a second time.
            if (currentCode.Length >= correctCode.Length && currentCode == correctCode && canOpenDoor == false)
            {
                canOpenDoor = true;
                codePanel.RightTap();
                LevelFinish();
            }

            // Taps "1" then "2" give "12", which has the right length but is wrong, so the entry
            // is cleared for a new attempt.
            if (currentCode.Length == correctCode.Length && currentCode != correctCode)
            {
                codePanel.WronTap();
                currentCode = String.Empty;
            }

        }

        public override void LevelFinish()
        {
            // Disabling every collider stops further taps on scene objects once the door opens.
            for (int i = 0; i < buttonsSprites.Length; i++)
            {
                buttonsSprites[i].enabled = false;
            }
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {

        }

        public override void LoadNextLevel()
        {

            // Whichever of LoadNextLevel or ReloadLevel runs first sets b_loadScene, and later
            // calls do nothing.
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
                // The scene name is "Level" followed by currentNameScene + 1.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene));
            }
        }

        public override  void ReloadLevelIfLose()
        {

        }

        public override void ResetObject(GameObject obj)
        {
            // The sprite is hidden only if the last tap found a button component on the quest
            // item; clearing buttonInfo makes a repeated reset do nothing.
            if (buttonInfo != null)
            {
                obj.GetComponent<SpriteRenderer>().enabled = false;
                buttonInfo = null;
            }
        }

        public override void StartLevel()
        {
            // Resets the entry and both one-shot flags so a restarted level accepts input and can
            // load again.
            currentCode = String.Empty;
            canOpenDoor = false;
            b_loadScene = false;
        }

        public override void SwipeObject(GameObject obj)
        {
           
        }

        public override void TapObject(GameObject obj)
        {

            // The check uses the touch controller's quest item, not obj, although the number is
            // then read from obj.
            buttonInfo = touchController.questItem.GetComponent<Level6ButtonInfo>();
            if (buttonInfo != null)
            {
                // Tapping the button whose number equals firstNumber starts a fresh code before
                // that digit is appended.
                if (obj.GetComponent<Level6ButtonInfo>().num == firstNumber)
                {
                    currentCode = String.Empty;
                }
                obj.GetComponent<SpriteRenderer>().enabled = true;
                currentCode += obj.GetComponent<Level6ButtonInfo>().num;
                LevelConditionToFinish();  
            }

            if (obj.name == "Button")
            {
                for (int i = 0; i < buttonsSprites.Length; i++)
                {
                    buttonsSprites[i].enabled = false;
                }
                codePanel.OpenCodePanel();
            }

            if (obj.name == "ExitCodeButton")
            {
                for (int i = 0; i < buttonsSprites.Length; i++)
                {
                    buttonsSprites[i].enabled = true;
                }
                codePanel.CloseCodePanel();
            }
        }
    }
}
