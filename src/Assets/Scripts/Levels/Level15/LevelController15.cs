using UnityEngine;
using DG.Tweening;

namespace DraleRa
{
    public class Level15DetectCollision : MonoBehaviour
    {
        public TouchController touchContoller;

        public LevelController15 levelController;

        public float time;
        public bool objIsTaped;

        public bool oneTime = true;

        void OnCollisionEnter2D(Collision2D collision)
        {
            if (collision.transform.CompareTag("QuestObject") || collision.transform.CompareTag("Player"))
            {
                time = 0f;
                oneTime = true;
                touchContoller.notDetectCollision = false;
            }

            if (gameObject.name == "Doska1" && collision.transform.CompareTag("Button"))
            {
                levelController.oneButtonCollide = true;
                levelController.LevelConditionToFinish();
            }

            if (gameObject.name == "Doska3" && collision.transform.CompareTag("Button"))
            {
                levelController.twoButtonCollide = true;
                levelController.LevelConditionToFinish();
            }

            if (collision.transform.CompareTag("Button"))
            {
                if(SoundController.Instance != null){
                    SoundController.Instance.PlayOtherSound(23);
                }
                collision.gameObject.transform.DOLocalMoveX(-1f, 1f);
            }
        }

        void OnCollisionStay2D(Collision2D collision)
        {
            if (collision.transform.CompareTag("QuestObject") || collision.transform.CompareTag("Player"))
            {
                if (objIsTaped)
                {
                    time += Time.deltaTime;
                }
                if (oneTime && time > .15f)
                {
                    time = 0f;
                    oneTime = false;
                    touchContoller.notDetectCollision = false;
                }
            }
        }

        void OnCollisionExit2D(Collision2D collision)
        {
            if (collision.transform.CompareTag("QuestObject") || collision.transform.CompareTag("Player"))
            {
                time = 0f;
                oneTime = true;
                touchContoller.notDetectCollision = true;
            }

            if (gameObject.name == "Doska1" && collision.transform.CompareTag("Button"))
            {
                levelController.oneButtonCollide = false;
                levelController.LevelConditionToFinish();
            }

            if (gameObject.name == "Doska3" && collision.transform.CompareTag("Button"))
            {
                levelController.twoButtonCollide = false;
                levelController.LevelConditionToFinish();
            }

            if (collision.transform.CompareTag("Button"))
            {
                collision.gameObject.transform.DOLocalMoveX(-1.25f, 1f);
            }
        }
    }

    public class LevelController15 : ILevelController
    {
        public Level15DetectCollision[] refreshCollisionOnTap;

        public GameObject[] setOffObjects;

        public LevelInfoGame levelInfoGame;

        public DoorController doorController;

        public TouchController touchController;

        public DataController dataController;

        public bool oneButtonCollide;
        public bool twoButtonCollide;

        private bool b_loadScene;

        public override void LevelConditionToFinish()
        {
            if (oneButtonCollide && twoButtonCollide)
            {
                LevelFinish();
            }
        }

        public override void LevelFinish()
        {
            for (int i = 0; i < setOffObjects.Length; i++)
            {
                int index = i;
                setOffObjects[i].GetComponent<SpriteRenderer>().DOFade(0f, 2f).OnComplete(() => 
                {
                    setOffObjects[index].SetActive(false);
                });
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
                if (FindObjectOfType<LevelManager>()) FindObjectOfType<LevelManager>().CompleteLevel();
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
            obj.GetComponent<Level15DetectCollision>().objIsTaped = false;
        }

        public override void StartLevel()
        {
            oneButtonCollide = false;
            twoButtonCollide = false;
        }

        public override void SwipeObject(GameObject obj)
        {
            
        }

        public override void TapObject(GameObject obj)
        {
            touchController.notDetectCollision = true;
            obj.GetComponent<Level15DetectCollision>().oneTime = true;
            obj.GetComponent<Level15DetectCollision>().time = 0f;
            obj.GetComponent<Level15DetectCollision>().objIsTaped = true;
        }
    }
}
