using System;
using System.Collections.Generic;

namespace Games.Lobby
{
    /// <summary>
    /// The tasks a profile level asks for. Only an active level's tasks check the statistics.
    /// </summary>
    [Serializable]
    public class LevelAchievement
    {
        public ProfileLevel profile;
        public List<Task> taskList = new List<Task>();

        public void Activate()
        {
            foreach (Task task in taskList)
            {
                task.isActive = true;
            }
        }

        public void DeActivate()
        {
            foreach (Task task in taskList)
            {
                task.isActive = false;
            }
        }
    }

    /// <summary>
    /// Done when the game's figure (levels completed or best score) reaches the target.
    /// </summary>
    [Serializable]
    public class Task
    {
        public string taskInfo;
        public GameMode game;
        public int target;
        public bool isTaskCompleted;
        [NonSerialized] public bool isActive;

        /// <summary>
        /// While its level is active the task checks the saved statistics and keeps the answer.
        /// </summary>
        public bool IsTaskCompleted()
        {
            if (isActive)
            {
                isTaskCompleted = InventoryManager.instance.gameStatistitcs.GetGameData(game).Figure() >= target;
            }
            return isTaskCompleted;
        }
    }
}
