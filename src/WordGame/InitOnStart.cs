using Games.WordGame;
using TMPro;
using UnityEngine;

namespace SG
{
    /// <summary>
    /// Fills the found-words list: a row a word of PopUpTottalword's list, named after the word.
    /// </summary>
    public class InitOnStart : MonoBehaviour
    {
        public static InitOnStart instance;
        public TMP_Text rowPrefab;
        public Transform content;

        private void Awake()
        {
            instance = this;
        }

        public void CreatePool()
        {
            foreach (Transform old in content)
            {
                Destroy(old.gameObject);
            }
            foreach (string word in PopUpTottalword.instance.tottal_Word.words_list)
            {
                TMP_Text row = Instantiate(rowPrefab, content);
                row.name = word;
                row.text = word;
            }
        }
    }
}
