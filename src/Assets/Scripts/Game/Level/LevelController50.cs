using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace DraleRa
{
    /// <summary>
    /// Light-switch code level. Each time the switcher turns the lights back on, one light stays
    /// dark. The code is entered on a panel of buttons.
    /// </summary>
    public class LevelController50 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;

        private bool b_loadScene;
        [SerializeField]
        private List<SpriteRenderer> l_lights = new List<SpriteRenderer>();
        [SerializeField]
        private List<int> l_codeLightsNums = new List<int>();
        [SerializeField]
        private SpriteRenderer m_switcherSprRend;  
        public CodePanel codePanel;
        public Collider2D[] buttonsSprites;
        /// <summary>
        /// Compared with the num values of the tapped buttons joined together, so "21" takes two
        /// taps.
        /// </summary>
        public string correctCode = "21";
        /// <summary>
        /// When a tapped button's num equals this, the code entered so far is dropped and that num
        /// starts a new entry.
        /// </summary>
        public string firstNumber = string.Empty;
        public string currentCode = string.Empty;
        private bool b_canOpenDoor, b_lightsOff;
        private int codeLightIndex;
        private Level6ButtonInfo buttonInfo;
        private bool b_isRestartButtons = false;

        /// <summary>
        /// Уловие для завершения задания.
        /// Происходит после выполнения LevelImplementation.
        /// </summary>
        public override void LevelConditionToFinish()
        {
            // b_canOpenDoor makes the win fire only once. A wrong code is judged only at full
            // length, and it is then cleared so the next tap starts over.
            if (currentCode.Length >= correctCode.Length && currentCode == correctCode && !b_canOpenDoor)
            {
                b_canOpenDoor = true;
                codePanel.RightTap();
                LevelFinish();
            }
            if (currentCode.Length == correctCode.Length && currentCode != correctCode)
            {
                codePanel.WronTap();
                currentCode = string.Empty;
            }
        }

        /// <summary>
        /// Что происходит после того, как мы завершили таск.
        /// </summary>
        public override void LevelFinish()
        {
            // Disables every button collider so nothing more can be tapped after the win.
            for (int i = 0; i < buttonsSprites.Length; i++)
            {
                buttonsSprites[i].enabled = false;
            }

            l_lights.ForEach(p => p.enabled = true);

            doorController.OpenDoor();
        }

        /// <summary>
        /// Выполняет основную механику/задание на этом левеле.
        /// </summary>
        public override void LevelImplementation()
        {
            // Toggles the lights. Turning them on skips the light at index
            // l_codeLightsNums[codeLightIndex], then advances the index. After the last entry, the
            // next turn-on lights everything and the sequence restarts. Example with {2, 1}: light
            // 2 dark, then light 1, then none, then 2 again.
            if (b_lightsOff)
            {
                if(b_isRestartButtons)
                {
                    b_isRestartButtons = false;
                    m_switcherSprRend.enabled = true;
                    b_lightsOff = false;

                    for (int i = 0; i < l_lights.Count; i++)
                    {
                        l_lights[i].enabled = true;
                    }
                    return;
                }

                m_switcherSprRend.enabled = true;
                b_lightsOff = false;

                for (int i = 0; i < l_lights.Count; i++)
                {
                    // l_codeLightsNums must not be empty. Its values are indices into l_lights,
                    // and a value outside that range leaves no light dark.
                    if (i == l_codeLightsNums[codeLightIndex])
                        continue;

                    l_lights[i].enabled = true;
               
                 }

                codeLightIndex++;

                if (codeLightIndex == l_codeLightsNums.Count)
                {
                    b_isRestartButtons = true;
                    codeLightIndex = 0;
                }
            }
            else
            {
                m_switcherSprRend.enabled = false;
                b_lightsOff = true;
                l_lights.ForEach(p => p.enabled = false);
            }
        }

        /// <summary>
        /// Загружаем следующий уровень/сцену.
        /// Вызывать в момент перехода в комнату.
        /// </summary>
        public override void LoadNextLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                // Нельзя выходить за дверь, пока не выиграл и не открыл дверь 
                doorController.doorCollider.enabled = false;

                // Завершить уровень.
                if (FindObjectOfType<LevelManager>())
                {
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                // Сохраняются все переменные и параметры. (золото, выбранные покупки и т.д.)
                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        /// <summary>
        /// Перезагружаем текущий уровень/сцену.
        /// </summary>
        public override void ReloadLevel()
        {
            if (!b_loadScene)
            {
                b_loadScene = true;

                // Нельзя выходить за дверь, пока не выиграл и не открыл дверь 
                doorController.doorCollider.enabled = false;

                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        /// <summary>
        /// Перезагружаем текущий уровень/сцену, если проиграли. 
        /// Сохраняем накопившиеся монетки и сохраняем оставшееся время для загрузки.
        /// </summary>
        public override void ReloadLevelIfLose()
        {
            
        }

        /// <summary>
        /// Перезагружаем объект.
        /// </summary>
        public override void ResetObject(GameObject obj)
        {
            // Acts only if the last tap hit a Level6ButtonInfo. Clearing buttonInfo makes a second
            // call do nothing.
            if (buttonInfo != null)
            {
                obj.GetComponent<SpriteRenderer>().enabled = false;
                buttonInfo = null;
            }
        }

        /// <summary>
        /// Метод вызывается при появлении комнаты.
        /// </summary>
        public override void StartLevel()
        {
            b_lightsOff = false;
            currentCode = string.Empty;
        }

        /// <summary>
        /// Вызывается в touch controller.
        /// В классе Touch controller в методе SwipeChecker > swipeInfo.phase == TouchPhase.Ended
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
          
        }

        /// <summary>
        /// Метод используется для нажатия на кнопку.
        /// Вызывается из класса touchController.
        /// </summary>
        public override void TapObject(GameObject obj)
        {
            // Overwritten on every tap, and null when the object has no Level6ButtonInfo.
            buttonInfo = obj.GetComponent<Level6ButtonInfo>();
            if (buttonInfo != null)
            {
                if (obj.GetComponent<Level6ButtonInfo>().num == firstNumber)
                {
                    currentCode = string.Empty;
                }
                // The sprite stays shown until ResetObject hides it.
                obj.GetComponent<SpriteRenderer>().enabled = true;
                currentCode += obj.GetComponent<Level6ButtonInfo>().num;
                LevelConditionToFinish();
            }
            // These names must match the scene objects exactly. Opening the panel disables the
            // room colliders so taps don't reach objects behind it; ExitCodeButton turns them back
            // on.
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
            if(obj.name == "Switcher")
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(0);
                }
                LevelImplementation();
            }
        }
    }
}
