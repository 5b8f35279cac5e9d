/*
 * Keeps the word being swiped only in the text field. UpdateText appends one letter per call, word
 * reads the text back, and Clear empties it for the next swipe.
 */
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The word being formed, a letter a button swiped.
    /// </summary>
    public class UIResult : MonoBehaviour
    {
        public static UIResult instance;
        public TMP_Text resultText;

        public string word
        {
            get { return resultText.text; }
        }

        private void Awake()
        {
            instance = this;
        }

        public void UpdateText(string letter)
        {
            resultText.text += letter;
        }

        public void Clear()
        {
            resultText.text = "";
        }
    }
}
