/*
 * Builds one row object of hidden letter slots per answer word and reveals letters by word index.
 * The words list mirrors the rows, so words[i][j] is letter j of word i. Unlock takes each letter
 * from LevelManager.answerWordList, so indexes line up only when CreateWords was given the same
 * words in the same order. Revealing a whole word, or the last letter of one, reports it to
 * LevelManager.WordFound.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The answer words as rows of letter slots (Word1, Word2, ...), each slot hidden until its word
    /// is swiped or a hint shows it.
    /// </summary>
    public class WordUIView : MonoBehaviour
    {
        public static WordUIView instance;
        public WordClickEvent letterPrefab;
        private List<List<WordClickEvent>> words = new List<List<WordClickEvent>>();

        private void Awake()
        {
            instance = this;
        }

        public void CreateWords(List<string> answerWords)
        {
            // Unity's Destroy takes effect at the end of the frame, so old rows are still children
            // while new ones are added. Clearing words keeps indexes from pointing at them.
            foreach (Transform row in transform)
            {
                Destroy(row.gameObject);
            }
            words.Clear();
            for (int i = 0; i < answerWords.Count; i++)
            {
                // With answers "CAT" and "DOG", this makes rows Word1 and Word2, each holding
                // three slots named Letter1 to Letter3.
                Transform row = new GameObject("Word" + (i + 1)).transform;
                row.SetParent(transform, false);
                words.Add(new List<WordClickEvent>());
                for (int j = 0; j < answerWords[i].Length; j++)
                {
                    WordClickEvent slot = Instantiate(letterPrefab, row);
                    slot.name = "Letter" + (j + 1);
                    slot.indexOfword = i;
                    slot.isUnlocked = false;
                    words[i].Add(slot);
                }
            }
        }

        public bool IsShown(int index)
        {
            // All returns true for an empty row, so a zero-letter word counts as already shown.
            return words[index].All(slot => slot.isUnlocked);
        }

        public void ShowWord(int index)
        {
            for (int i = 0; i < words[index].Count; i++)
            {
                Unlock(index, i);
            }
            // Called even when every letter was already unlocked, so a word can be reported found
            // more than once.
            LevelManager.instance.WordFound(index);
        }

        /// <summary>
        /// Shows the first hidden letter of the word, paid with the free hint or else 100 diamonds.
        /// </summary>
        public void ShowHint(int index, int length)
        {
            // The search stops at the first hidden letter. For "CAT" with C shown, i=0 is skipped
            // and i=1 unlocks A.
            for (int i = 0; i < length; i++)
            {
                if (!words[index][i].isUnlocked)
                {
                    Unlock(index, i);
                    break;
                }
            }
            GameCurrency.instance.SpendHint();
            UIBottomHUD.instance.SetHintButtonUI();
            // If the hint uncovered the last hidden letter, the word counts as found, the same as
            // a swipe.
            if (IsShown(index))
            {
                LevelManager.instance.WordFound(index);
            }
        }

        void Unlock(int index, int letter)
        {
            words[index][letter].isUnlocked = true;
            words[index][letter].GetComponent<TMP_Text>().text = LevelManager.instance.answerWordList[index][letter].ToString();
        }
    }
}
