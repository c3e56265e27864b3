/*
 * Runs a shake-driven level. Update reads the device accelerometer, and on a strong enough shake
 * while moveDevice is set it ends the tutorial once and calls LevelImplementation. Each call
 * unfreezes one or two dishes from the front of the list, pushes and spins them, then removes
 * them, and sets keyCanBeActive when the last one goes. StartLevel re-arms moveDevice and clears
 * keyCanBeActive. LoadNextLevel and ReloadLevel share the b_loadScene guard, so only the first of
 * them called on this controller saves data and starts a scene load.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

namespace DraleRa
{
    public class LevelController5: ILevelController
    {
        public LevelInfoGame levelInfoGame;
        /// <summary>
        /// Dishes are consumed from index 0. Each one needs a Rigidbody2D, which is made
        /// non-kinematic when the dish is dropped.
        /// </summary>
        public List<GameObject> dishes = new List<GameObject>();
        public DoorController doorController;
        public DataController dataController;
        public GameObject key;
        Vector3 accelerationDir;
        public bool moveDevice = true;
        /// <summary>
        /// Set to true when the dish being removed is the last one in the list; StartLevel resets
        /// it to false.
        /// </summary>
        public bool keyCanBeActive = false;
        /// <summary>
        /// Makes the shake path end the tutorial only on the first qualifying shake.
        /// </summary>
        private bool b_oneTime = true;
        /// <summary>
        /// Once set, LoadNextLevel and ReloadLevel do nothing, so a scene load starts at most once.
        /// </summary>
        private bool b_loadScene;     
        [SerializeField]
        private ITutorialInterface m_tutorial;

        private void Update()
        {
            accelerationDir = Input.acceleration;
            // sqrMagnitude avoids a square root; a threshold of 5 means an acceleration length of
            // about 2.24 in Unity's g units, and moveDevice must also be set.
            if (accelerationDir.sqrMagnitude >= 5 && moveDevice)
            {
                if (b_oneTime)
                {
                    b_oneTime = false;
                    m_tutorial.f_EndTutorial();
                }
                // Clearing moveDevice before the drop makes each shake count once; within this
                // class only StartLevel sets it back, so later shakes are ignored until something
                // re-enables it.
                moveDevice = false;
                LevelImplementation();
            }
        }

        /// <summary>
        /// Уловие для завершения задания.
        /// Происходит после выполнения LevelImplementation.
        /// </summary>
        public override void LevelConditionToFinish()
        {
            // Makes the key object active in the scene.
            key.SetActive(true);
        }

        /// <summary>
        /// Что происходит после того, как мы завершили таск.
        /// </summary>
        public override void LevelFinish()
        {
            m_tutorial.f_EndTutorial();
            doorController.OpenDoor();
        }

        /// <summary>
        /// Выполняет основную механику/задание на этом левеле.
        /// </summary>
        public override void LevelImplementation()
        {
            // The int overload of Range excludes the upper bound, so random is 1 (drop one dish)
            // or 2 (drop up to two).
            int random = UnityEngine.Random.Range(1, 3);
            print(random); 
            
            switch (random)
            {
                case 1:
                    if (dishes.Count != 0)
                    {
                        if (dishes[0] != null)
                        {
                            dishes[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                            // Dishes named Vase1 or Vase2 are pushed right with force 50; any
                            // other dish is pushed left, and then each one gets torque 15.
                            if (dishes[0].gameObject.name == "Vase1" || dishes[0].gameObject.name == "Vase2")
                            {
                                dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50);
                            }
                            else
                            {
                                print("check");
                                dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.left * 50);
                            }
                            dishes[0].GetComponent<Rigidbody2D>().AddTorque(15);
                            // Checked before RemoveAt, so Count == 1 means this dish is the last
                            // one.
                            if (dishes.Count == 1)
                            {
                                keyCanBeActive = true;
                            }
                            dishes.RemoveAt(0);
                        }
                    }                  
                    break;
                case 2:
                    if (dishes.Count != 0)
                    {
                        // With at least two dishes, two are dropped in turn; after the first
                        // RemoveAt, index 0 holds the former second dish, e.g. [A,B,C] drops A
                        // then B and leaves [C].
                        if (dishes.Count >= 2)
                        {
                            if (dishes[0] != null)
                            {
                                dishes[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                                if (dishes[0].gameObject.name == "Vase1" || dishes[0].gameObject.name == "Vase2")
                                {
                                    dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50);
                                }
                                else
                                {
                                    print("check");
                                    dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.left * 50);
                                }
                                dishes[0].GetComponent<Rigidbody2D>().AddTorque(15);
                                if (dishes.Count == 1)
                                {
                                    keyCanBeActive = true;
                                }
                                dishes.RemoveAt(0);
                            }
                            
                            if (dishes[0] != null)
                            {
                                dishes[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                                if (dishes[0].gameObject.name == "Vase1" || dishes[0].gameObject.name == "Vase2")
                                {
                                    dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50);
                                }
                                else
                                {
                                    print("check");
                                    dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.left * 50);
                                }
                                // The second dish gets torque -15, so the two dishes rotate in
                                // opposite directions.
                                dishes[0].GetComponent<Rigidbody2D>().AddTorque(-15);
                                if (dishes.Count == 1)
                                {
                                    keyCanBeActive = true;
                                }
                                dishes.RemoveAt(0);
                            }
                        }
                        else if (dishes.Count < 2 && dishes[0] != null)
                        {
                            // Count is exactly one here, so this drop mirrors case 1 and always
                            // sets keyCanBeActive.
                            dishes[0].gameObject.GetComponent<Rigidbody2D>().isKinematic = false;
                            if (dishes[0].gameObject.name == "Vase1" || dishes[0].gameObject.name == "Vase2")
                            {
                                dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.right * 50);
                            }
                            else
                            {
                                print("check");
                                dishes[0].GetComponent<Rigidbody2D>().AddForce(Vector2.left * 50);
                            }
                            dishes[0].GetComponent<Rigidbody2D>().AddTorque(15);
                            if (dishes.Count == 1)
                            {
                                keyCanBeActive = true;
                            }
                            dishes.RemoveAt(0);
                        }
                    }
                    break;
            }
            // An empty list keeps moveDevice cleared even when this method is called from outside
            // Update.
            if (dishes.Count == 0)
            {
                moveDevice = false;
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

                // Reports the completed level and the GameController's time on the level before
                // any state is saved.
                GoogleAnalyticsManager.LogLevelCompleted(levelInfoGame.currentNameScene, GetComponent<GameController>().m_timeOnLevel);

                // Нельзя выходить за дверь, пока не выиграл и не открыл дверь 
                doorController.doorCollider.enabled = false;

                // Завершить уровень.
                if (FindObjectOfType<LevelManager>())
                {
                    // The first FindObjectOfType call only checks that a LevelManager exists; this
                    // second lookup makes the call.
                    FindObjectOfType<LevelManager>().CompleteLevel();
                }

                // Сохраняются все переменные и параметры. (золото, выбранные покупки и т.д.)
                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                // The scene name is "Level" followed by the value of currentNameScene + 1.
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

                dataController.Save();

                // Выказ времени обнуляется для следующего уровня
                SavePrefs.ExitTime = string.Empty;

                // Reloads the current scene by name; unlike LoadNextLevel, it does not log
                // analytics, disable the door collider or complete the level.
                GetComponent<GameController>().f_LoadNextSceneOrReload("Level" + levelInfoGame.currentNameScene);
            }
        }

        /// <summary>
        /// Перезагружаем текущий уровень/сцену, если проиграли. 
        /// Сохраняем накопившиеся монетки и сохраняем оставшееся время для загрузки.
        /// </summary>
        public override void ReloadLevelIfLose()
        {
            // On a loss this method only calls ShowAdvertise; it does not save data or load a
            // scene itself.
            ShowAdvertise(); 
        }

        /// <summary>
        /// Перезагружаем объект.
        /// </summary>
        public override void ResetObject(GameObject obj)
        {

        }

        /// <summary>
        /// Метод вызывается при появлении комнаты.
        /// </summary>
        public override void StartLevel()
        {
            // Re-arms the shake trigger and clears the key flag each time the room appears;
            // b_oneTime and b_loadScene keep their values.
            moveDevice = true;
            keyCanBeActive = false;
        }

        /// <summary>
        /// Метод используется для нажатия на кнопку.
        /// Вызывается из класса touchController.
        /// </summary>

        public override void TapObject(GameObject obj)
        {         
    
        }

        /// <summary>
        /// Вызывается в touch controller.
        /// В классе Touch controller в методе SwipeChecker > swipeInfo.phase == TouchPhase.Ended
        /// </summary>
        public override void SwipeObject(GameObject obj)
        {
            
        }
    }
}
