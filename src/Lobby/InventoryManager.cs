/*
 * Keeps the player's game statistics as JSON in PlayerPrefs, and advances the profile level for as
 * long as every task of the current level is complete.
 */
using Games;
using System.Collections.Generic;
using UnityEngine;

namespace Games.Lobby
{
    public class InventoryManager : MonoBehaviour
    {
        public static InventoryManager instance;
        public GameStatistitcs gameStatistitcs;
        public List<LevelAchievement> levelAchievementLists;

        public const string casualBoxInventory = "CasualBoxInventory";

        private void Awake()
        {
            instance = this;
            LoadProfile();
        }

        public void LoadProfile()
        {
            LoadGameStatistics();
        }

        public void LoadGameStatistics()
        {
            // On first run the inspector's default statistics are written out, so the read below
            // always has JSON to parse.
            if (!PlayerPrefs.HasKey(casualBoxInventory))
            {
                string jsonToStore = JsonUtility.ToJson(gameStatistitcs);
                PlayerPrefs.SetString(casualBoxInventory, jsonToStore);
            }

            try
            {
                gameStatistitcs = JsonUtility.FromJson<GameStatistitcs>(PlayerPrefs.GetString(casualBoxInventory));
            }
            catch
            {
                // When parsing fails, gameStatistitcs keeps the values it already had.
                Debug.Log("problem on loading data or currupted");
            }
        }

        /// <summary>
        /// Each pass checks every task of the level at profileLevel, which must be a valid index
        /// into levelAchievementLists; an empty task list counts as complete. Example: at level 0
        /// with all tasks done and level 1 unfinished, the profile moves to 1, the next pass finds
        /// an open task and the loop ends. It also stops once TALENTED is reached.
        /// </summary>
        public void LoadTask()
        {
            bool isComplete = true;

            do
            {
                int profileLevel = (int)Profile.instance.profileLevel;
                LevelAchievement currentLevel = levelAchievementLists[profileLevel];
                currentLevel.Activate();
                isComplete = true;
                foreach (Task task in currentLevel.taskList)
                {
                    bool isDone = task.IsTaskCompleted();
                    if (!isDone)
                    {
                        isComplete = false;
                    }
                }

                if (isComplete)
                {
                    ProfileLevel newProfile = Profile.instance.NextProfile();
                    Profile.instance.SetProfileLevel(newProfile);
                }
                currentLevel.DeActivate();
            } while (isComplete && Profile.instance.profileLevel != ProfileLevel.TALENTED);
        }

        public void SaveInventory()
        {
            string jsonToStore = JsonUtility.ToJson(gameStatistitcs);
            PlayerPrefs.SetString(casualBoxInventory, jsonToStore);
        }
    }
}
