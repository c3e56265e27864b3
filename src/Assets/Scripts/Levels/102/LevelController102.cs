/*
 * Runs level 102, a code lock plus a swipeable object and a light switch. Each tap on a digit
 * button highlights it and appends its num to currentCode. LevelConditionToFinish then finishes
 * the level on a match, or plays an error sound and starts over once the entry reaches the code's
 * length without matching. A single rightward swipe slides the swiped object aside and reveals the
 * knife item, and f_UseKnife hides the stitches and puts the Z item into the inventory.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController102 : ILevelController
    {

        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public TouchController touchController;
        public DataController dataController;
        /// <summary>
        /// The entered digits must equal this code. With "21", tapping 2 then 1 finishes the level,
        /// while 2 then 2 reaches two characters without a match and resets the entry.
        /// </summary>
        [SerializeField]
        private string correctCode = "21";
        [SerializeField]
        private Collider2D[] buttonsSprites;
        /// <summary>
        /// A button whose num equals this value clears the entry before its own digit is appended,
        /// so pressing it restarts the sequence with that digit.
        /// </summary>
        [SerializeField]
        private string firstNumber = string.Empty;
        [SerializeField]
        private string currentCode = string.Empty;
        [SerializeField]
        private GameObject m_knifeToInventory;
        [SerializeField]
        private SpriteRenderer m_stitchesSprRend;

        public InventoryController m_inventoryController;
        [SerializeField]
        private InventoryKeyCollide m_ZToInventory;
        

        bool b_loadScene;

        /// <summary>
        /// Lets the rightward swipe act only once; nothing in this class sets it back to true.
        /// </summary>
        private bool b_oneTime = true;
        private bool canOpenDoor;
        private Level6ButtonInfo m_level6ButtonInfo;
        private Level102LightSwitch m_level102LightSwitch;


        public override void LevelConditionToFinish()
        {
            if (currentCode.Length >= correctCode.Length && currentCode == correctCode)
            {
                canOpenDoor = true;
                LevelFinish();
            }
            // A wrong entry is cleared only when its length equals the code length. Shorter
            // partial entries are kept and extended by further taps.
            if (currentCode.Length == correctCode.Length && currentCode != correctCode)
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(25);
                }
                currentCode = string.Empty;

            }

        }

        public override void LevelFinish()
        {
            for (int i = 0; i < buttonsSprites.Length; i++)
            {
                // Disabling the button colliders stops further taps from changing the entered code
                // once the door is open.
                buttonsSprites[i].enabled = false;
            }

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
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose()
        {
        }

        public override void ResetObject(GameObject obj)
        {
            if (m_level6ButtonInfo != null)
            {
                // Turns off the highlight that TapObject switched on for the last digit button
                // tapped.
                m_level6ButtonInfo.m_spriteRend.enabled = false;
                m_level6ButtonInfo = null;
            }
            if (m_level102LightSwitch != null)
            {
                m_level102LightSwitch = null;
            }
        }

        public override void StartLevel()
        {
            currentCode = string.Empty;
            
            b_loadScene = false;
        }



        public override void SwipeObject(GameObject obj)
        {
            if (obj != null && b_oneTime)
            {
                // Any of the three rightward directions counts, so a diagonal swipe to the right
                // works as well.
                if (touchController.Direction == SwipeDirection.Right || touchController.Direction == SwipeDirection.RightDown
                    || touchController.Direction == SwipeDirection.RightUp)
                {
                    b_oneTime = false;
                    obj.transform.DOLocalMoveX(5.6f, 0.8f);

                    if (SoundController.Instance != null)
                    {
                        SoundController.Instance.PlayMainSound(16);
                    }

                    if (m_knifeToInventory != null)
                    {
                        // The null check lets the knife field be left unassigned without an error.
                        m_knifeToInventory.SetActive(true);
                    }

                    


                }


            }
        }

        public override void TapObject(GameObject obj)
        {
            m_level6ButtonInfo = obj.GetComponent<Level6ButtonInfo>();
            m_level102LightSwitch = obj.GetComponent<Level102LightSwitch>();

            if (m_level6ButtonInfo != null)
            {
                if (m_level6ButtonInfo.num == firstNumber)
                {
                    currentCode = string.Empty;
                }
                m_level6ButtonInfo.m_spriteRend.enabled = true;

                currentCode += m_level6ButtonInfo.num;

                // Every digit tap is checked at once, so the door opens on the tap that completes
                // the code.
                LevelConditionToFinish();

                

                
            }

            if(m_level102LightSwitch != null)
            {
                if (SoundController.Instance != null)
                {
                    SoundController.Instance.PlayMainSound(2);
                }
                m_level102LightSwitch.f_Switch();
            }
        }

        public void f_UseKnife()
        {
            m_stitchesSprRend.enabled = false;

            // Hands the inventory both the sprite from the Z item's SpriteRenderer and the item
            // component itself.
            m_inventoryController.SetItemToInventory(m_ZToInventory.GetComponent<SpriteRenderer>().sprite, m_ZToInventory);
        }
    }
}
