/*
 * Shows how many words the player has found against the game's total. UpdateWordPool loads the
 * saved word list or creates an empty one, then either shows the "no words" object or writes the
 * count. The looping scroll list is enabled and refreshed only while the pop-up is open.
 */
using UnityEngine.UI;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class PopUpTottalword : UIPopUpMenu
    {
        public static PopUpTottalword instance;
        public Tottal_Word tottal_Word;
        public TMP_Text tottalwordText;
        public LoopVerticalScrollRect LoopVerticalScrollRect;
        public GameObject noWordFoundText;

        public override void Awake()
        {
            base.Awake();
            instance = this;
        }

        public override void PopUpAppeared()
        {
            // The list is re-enabled here because Hide turns it off. After RefreshCells it jumps
            // to normalized position 0, which is the bottom of the list.
            LoopVerticalScrollRect.enabled = true;
            LoopVerticalScrollRect.RefreshCells();
            LoopVerticalScrollRect.verticalNormalizedPosition = 0f;
            base.PopUpAppeared();
        }

        public override void Hide(bool animated)
        {
            LoopVerticalScrollRect.enabled = false;
            base.Hide(animated);
        }

        public override void Show(bool animated)
        {
            base.Show(animated);
        }

        public void UpdateWordPool()
        {
            // A missing or unreadable file gives null, and null is replaced with an empty list, so
            // the count check below never sees null.
            tottal_Word = FileUtil<Tottal_Word>.LoadFile(ConstantStrings.TOTTAL_WORD_FILE);

            if (tottal_Word == null)
            {
                tottal_Word = new Tottal_Word();
            }

            // When the list is empty, only the placeholder changes and the count text keeps its
            // old value.
            if (tottal_Word.words_list.Count == 0)
            {
                noWordFoundText.SetActive(true);
            }
            else
            {
                noWordFoundText.SetActive(false);
                // For example, 12 found words and 300 in all give "12  /  300".
                tottalwordText.text = tottal_Word.words_list.Count + "  /  " + LevelManager.instance.wordGameData.all_words_amount;
            }
        }
    }
}
