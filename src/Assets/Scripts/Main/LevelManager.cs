/*
 * Tracks which levels are unlocked on the level-select screen and records completed levels. On
 * Start it loads the saved "LevelProgress" data and walks levelsList in order. Every level with a
 * saved record is unlocked, and so is the first level without one, which becomes currentLevel.
 * CompleteLevel reloads the same data, either marks selectedLevel complete or appends a new
 * record, advances the level counters and saves. One instance persists across scene loads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace DraleRa {
    public class LevelManager : MonoBehaviour
    {
        private static LevelManager instance;
        public static LevelManager Instance
        {
            get { return instance; }
        }

        public List<LevelInfo> levelsList = new List<LevelInfo>();
        private DataSerialiser dataSerializer;
        private int temp;
        public int currentLevel;
        private bool openLevelFound;
        public bool b_closedLevels = true;
        public int index;
        public int selectedLevel;
        public bool isButtonClicked;

        /// <summary>
        /// Marks the object persistent, then keeps only the first instance. A copy created when
        /// this scene loads again destroys itself, so Instance keeps referring to the original with
        /// its loaded state.
        /// </summary>
        private void Awake()
        {
            //set it not b destroyed
            DontDestroyOnLoad(gameObject);
            if (instance != null && instance != this)
            {
                Destroy(gameObject);
            }
            else
            {
                instance = this;
            }
        }

        // Use this for initialization
        void Start()
        {
            LoadLevelData();
        }

        /// <summary>
        /// For every scene except build indexes 0 and 1, and only while b_closedLevels is set,
        /// refreshes index to the saved record for selectedLevel. It is -1 when that level has no
        /// record yet.
        /// </summary>
        private void OnLevelWasLoaded(int level)
        {
            //game levels only
            if (level != 1 && level != 0){
                if(b_closedLevels){
                index = dataSerializer.recipeData.FindIndex(x => x.levelIndex == selectedLevel);
                }
            }
        
           
        }

        private void LoadLevelData()
        {
            var encoding = System.Text.Encoding.GetEncoding("UTF-8");
            dataSerializer = DataSerialiser.Load("LevelProgress");

            foreach (var level in levelsList)
            {
                // index is a shared field that is overwritten on every pass. A value of -1 means
                // this level has no saved record.
                index = dataSerializer.recipeData.FindIndex(x => x.levelIndex== level.level);
                if (index != -1)
                {
                    level.levelNumberObj.SetActive(true);
                    level.zamokImage.SetActive(false);
                    level.isComplete = dataSerializer.recipeData[index].isComplete;
                    if (level.completeSprite != null)
                    {
                        level.GetComponent<Image>().sprite = level.completeSprite;
                    }
                    level.GetComponent<Button>().enabled = true;
                    // Because the loop runs in list order, currentLevel ends as the last level
                    // unlocked. For example, records for levels 1 and 2 unlock levels 1, 2 and 3
                    // and leave currentLevel at 3.
                    currentLevel = level.level;
                }
                else
                {
                    // openLevelFound stays true after the first match and is never reset here. So
                    // only the first level without a record is opened, and later ones keep their
                    // inspector state.
                    if (!openLevelFound)
                    {
                        level.levelNumberObj.SetActive(true);
                        level.zamokImage.SetActive(false);
                        currentLevel = level.level;
                        level.GetComponent<Button>().enabled = true;
                        openLevelFound = true;
                    }
                }
            }
        }

        /// <summary>
        /// Reads progress from storage again instead of using the copy loaded in Start. It then
        /// updates it for selectedLevel and writes it back.
        /// </summary>
        public void CompleteLevel()
        {
            var encoding = System.Text.Encoding.GetEncoding("UTF-8");
            dataSerializer = DataSerialiser.Load("LevelProgress");
            index = dataSerializer.recipeData.FindIndex(x => x.levelIndex == selectedLevel);
            print("index " + index);

            if (index != -1)
            {
                print("index != -1");
                
                if (dataSerializer.recipeData[index].levelIndex == selectedLevel)
                {
                    print("currentLevel == selectedLevel");

                    dataSerializer.recipeData[index].isComplete = true;
                   
                    // selectedLevel is treated as 1-based: level N maps to levelsList[N - 1].
                    if (levelsList[selectedLevel - 1] != null)
                    {
                        dataSerializer.recipeData[index].levelIndex = levelsList[selectedLevel - 1].level;
                    }

                    // Moves to the next level unless selectedLevel already equals the list size.
                    // For example, with 10 levels, 10 stays 10.
                    if (selectedLevel < levelsList.Count)
                    {
                        selectedLevel++;
                    }

                    Debug.Log("Value Exists");
                }
            }
            else
            {
                print("new DataHolder();");

                DataHolder newHolder = new DataHolder();
                newHolder.isComplete = true;
                newHolder.levelIndex = selectedLevel;
                dataSerializer.recipeData.Add(newHolder);


                // For a new record, currentLevel and selectedLevel advance together only while
                // currentLevel + 1 is below the list size. For example, with 10 levels, a
                // currentLevel of 9 does not advance.
                if ((currentLevel + 1) < levelsList.Count)
                {
                    print("new DataHolder(); +++CurrentLVL");
                    currentLevel++;
                    selectedLevel++;
                }
                Debug.Log("Add new values");
            }
            // Saving happens in both branches, so the completion is persisted even when no counter
            // changed.
            dataSerializer.Save();
            Debug.Log("SaveSucces");
        }
    }
}
