/*
 * Runs a level where pressing a button opens a door, but only if canOpenDoor is true; the code
 * here only ever clears that flag. TapObject freezes the tapped body and disarms the glass ball,
 * cannon and ball colliders. ResetObject unfreezes the body and re-arms them, and it picks some
 * flags by comparing the touch controller's quest item name with each collider's object name.
 * LoadNextLevel and ReloadLevel share b_loadScene, so only the first of them saves and starts a
 * scene load.
 */
using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class LevelController2 : ILevelController
    {
        public LevelInfoGame levelInfoGame;
        public DoorController doorController;
        public DataController dataController;
        public GlassBallCollider glassBallCollider;
        public BallCollider ballcollider;
        public CannonCollider cannonCollider;
        public TouchController touchController;
        public Transform button;
        public bool canOpenDoor;
        public bool isTouchObject;
        [SerializeField] private ITutorialInterface m_tutorial;
        /// <summary>
        /// Once set, both LoadNextLevel and ReloadLevel do nothing for the rest of this object's
        /// life.
        /// </summary>
        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {

        }

        public override void LevelFinish()
        {
            m_tutorial.f_EndTutorial();
            doorController.OpenDoor();
        }

        public override void LevelImplementation()
        {
            // The button is pressed down to local y 0.15 over 0.7 s. When that tween ends, the
            // door opens if canOpenDoor is set; otherwise the button rises back to 0.7 over 0.3 s.
            button.DOLocalMoveY(0.15f, 0.7f).OnComplete(() =>
            {
                if(canOpenDoor)
                    LevelFinish();
                else
                    button.DOLocalMoveY(0.7f, 0.3f);
            });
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
                // The parentheses apply the +1 before the join with "Level", so a numeric
                // currentNameScene of 4 loads "Level5".
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + (levelInfoGame.currentNameScene + 1));
            }
        }

        public override void ReloadLevel()
        {
            if(!b_loadScene)
            {
                b_loadScene = true;
                dataController.Save();
                SavePrefs.ExitTime = string.Empty;
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        public override void ReloadLevelIfLose() { }

        public override void ResetObject(GameObject obj)
        {
            obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;

            // Only the glass ball that was the dragged item gets firstCollide, which arms
            // GlassBallCollider to break on its next Floor hit.
            if (touchController.questItem.name == glassBallCollider.gameObject.name)
            {
                glassBallCollider.firstCollide = true;
            }
            cannonCollider.canCollide = true;
            ballcollider.canCollide = true;
            if (touchController.questItem.name == cannonCollider.gameObject.name)
            {
                // Cleared only when the cannon was the dragged item; TapObject sets it for every
                // tap.
                cannonCollider.CalculateExitCollision = false;
            }
        }

        public override void StartLevel()
        {
            // Every object starts disarmed, and canOpenDoor starts false, so pressing the button
            // alone does not open the door.
            glassBallCollider.firstCollide = false;
            ballcollider.canCollide = false;
            cannonCollider.canCollide = false;
            canOpenDoor = false;
            isTouchObject = false;
        }

        public override void TapObject(GameObject obj)
        {
            if (obj != null)
            {
                m_tutorial.f_EndTutorial();
                // The body stays Static until ResetObject sets it back to Dynamic.
                obj.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;
            }
            // These flags change even when obj is null.
            isTouchObject = true;
            glassBallCollider.firstCollide = false;
            cannonCollider.canCollide = false;
            ballcollider.canCollide = false;
            cannonCollider.CalculateExitCollision = true;
        }

        public override void SwipeObject(GameObject obj) { }

        /// <summary>
        /// A shallower press to 0.45 that always springs back to 0.7 and never checks canOpenDoor,
        /// so it cannot open the door.
        /// </summary>
        public void BallCollideButton()
        {
            button.DOLocalMoveY(0.45f, 0.45f).OnComplete(() => {
                button.DOLocalMoveY(0.7f, 0.25f);
            });
        }
    }
}
