using TMPro;

namespace Games.WordGame
{
    /// <summary>
    /// The extra words found in this level. Looking at them clears the extra button's notification.
    /// </summary>
    public class PopUpExtraWord : PopUpMenu<PopUpExtraWord>
    {
        public TMP_Text extraWordsText;

        public void UpdatePopUpUI()
        {
            extraWordsText.text = string.Join(", ", LevelManager.instance.foundExtraWords);
            ExtraButtonUI.instance.DisableNotification();
        }
    }
}
