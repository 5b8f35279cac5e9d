using System.Collections;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// Starts play on the furthest level reached, moves on after a win, and clears the board (the
    /// word being formed, the line, the buttons).
    /// </summary>
    public class GameManager : MonoBehaviour
    {
        public static GameManager instance;

        private void Awake()
        {
            instance = this;
        }

        public void ResetUI()
        {
            UIResult.instance.Clear();
            UILineDrawScript.instance.ResetLine();
            UIButtonController.instance.ResetUIButtons();
        }

        public void GameStarted()
        {
            StartCoroutine(LoadLevelCoroutine(LevelManager.instance.levelReached));
        }

        public void LevelCompleted()
        {
            ResetUI();
            LevelManager.instance.LoadSelectedLevel(LevelManager.instance.selectedLevel + 1);
        }

        /// <summary>
        /// Waits a frame: the play view shows only after GameStarted, and the buttons of a hidden
        /// view give no text component to put the letters on.
        /// </summary>
        IEnumerator LoadLevelCoroutine(int level)
        {
            yield return null;
            LevelManager.instance.LoadSelectedLevel(level);
        }
    }
}
