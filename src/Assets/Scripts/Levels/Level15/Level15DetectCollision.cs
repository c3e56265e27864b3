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
}
