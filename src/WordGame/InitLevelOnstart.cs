/*
 * Rebuilds the level list on each call. It first destroys every child of content, then creates one
 * LevelButtonHandler for each level in LevelManager's data. Ids count from 0 and labels from 1.
 */
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// Fills the level list: a button a level (Level1, Level2, ...), locked past the furthest level
    /// reached.
    /// </summary>
    public class InitLevelOnstart : MonoBehaviour
    {
        public static InitLevelOnstart instance;
        public LevelButtonHandler levelButtonPrefab;
        public Transform content;

        private void Awake()
        {
            instance = this;
        }

        public void CreateLevelPool()
        {
            foreach (Transform old in content)
            {
                // Destroy takes effect at the end of the frame, so until then the old buttons sit
                // beside the new ones.
                Destroy(old.gameObject);
            }
            for (int id = 0; id < LevelManager.instance.wordGameData.levels.Count; id++)
            {
                LevelButtonHandler button = Instantiate(levelButtonPrefab, content);
                button.name = "Level" + (id + 1);
                button.id = id;
                // levelReached holds selectedLevel + 1 after a win. Example: with levelReached 2,
                // ids 0 to 2 (labels 1 to 3) are open and id 3 onward is locked.
                button.isLocked = id > LevelManager.instance.levelReached;
                button.GetComponent<TMP_Text>().text = (id + 1) + (button.isLocked ? " locked" : "");
            }
        }
    }
}
