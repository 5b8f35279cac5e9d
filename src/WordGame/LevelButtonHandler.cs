using Games.WordGame;
using UnityEngine;

namespace Games.WordGame
{
    /*
     * Level object holds this script. User can access the method on the OnClick event
     */
    public class LevelButtonHandler : MonoBehaviour
    {
        //Initialize the Level Number
        public int id;
        public bool isLocked;
        //Every level button should call this function when it is clicked
        public void OnLevelButtonClicked()
        {
            // Locked levels never load; they only play the error sound and show the warning text.
            if (!isLocked)
            {
                // The order is: reset the UI, play the click sound, load the level by id, then
                // swap the level-select view for the game view.
                GameManager.instance.ResetUI();
                SoundManager.instance.ClickPlay();
                LevelManager.instance.LoadSelectedLevel(id);
                ViewLevelProfile.instance.Hide();
                ViewGame.instance.Show();
            }
            else
            {
                SoundManager.instance.ErrorSFX();
                LevelWarning.instance.ShowWarning("Level is Locked");
            }
        }
    }
}
