using TMPro;

namespace Games.WordGame
{
    /// <summary>
    /// The profile in the in-game options: the level reached.
    /// </summary>
    public class PopUpProfile : PopUpMenu<PopUpProfile>
    {
        public TMP_Text levelText;

        public void SetProfileUI()
        {
            levelText.text = "Level " + (LevelManager.instance.levelReached + 1);
        }
    }
}
