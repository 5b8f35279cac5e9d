/*
 * Fills the lobby's per-game labels with a fixed message followed by that game's completed-level
 * count from InventoryManager, and switches a set of animators on or off together.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Lobby
{
    public class GameInventoryManager : MonoBehaviour
    {
        public Text knifeHitText;
        public Text hexaPuzzleText;
        public Text rollTheBreakerText;
        public Text happyGlassText;
        public Text wordGameText;

        public string hexaPuzzleMessage;
        public string rollTheBallMessage;
        public string happyGlassMessage;
        public string wordGameMessage;

        public List<Animator> animatorList;
        /// <summary>
        /// Concatenates with no separator, so a message of "Levels: " and a count of 12 gives
        /// "Levels: 12"; any spacing must be part of the message string.
        /// </summary>
        public void LoadData()
        {
            hexaPuzzleText.text = hexaPuzzleMessage + InventoryManager.instance.gameStatistitcs.HexaPuzzle.totalLevelCompleted.ToString();
            rollTheBreakerText.text = rollTheBallMessage + InventoryManager.instance.gameStatistitcs.RollTheBall.totalLevelCompleted.ToString();
            happyGlassText.text = happyGlassMessage + InventoryManager.instance.gameStatistitcs.HappyGlass.totalLevelCompleted.ToString();
            wordGameText.text = wordGameMessage + InventoryManager.instance.gameStatistitcs.WordGame.totalLevelCompleted.ToString();
        }

        /// <summary>
        /// EnableAnimators and DisableAnimators each set the same flag on every listed Animator, so
        /// the whole group always shares one state.
        /// </summary>
        public void EnableAnimators()
        {
            foreach (Animator animator in animatorList)
            {
                animator.enabled = true;
            }
        }
        public void DisableAnimators()
        {
            foreach (Animator animator in animatorList)
            {
                animator.enabled = false;
            }
        }

    }
}
