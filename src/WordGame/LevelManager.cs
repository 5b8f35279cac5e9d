using System.Collections.Generic;
using System.IO;
using System.Linq;
using Games.Lobby;
using UnityEngine;

namespace Games.WordGame
{
    [System.Serializable]
    public class LevelData
    {
        public string letters;
        public List<string> answer_words;
        public List<string> extra_words;
    }

    /// <summary>
    /// The levels of levels.json, and how many answer words they hold in all.
    /// </summary>
    [System.Serializable]
    public class WordGameData
    {
        public List<LevelData> levels = new List<LevelData>();
        public int all_words_amount;
    }

    /// <summary>
    /// Sets up a level, checks each swiped word and completes the level once every answer word
    /// shows. The furthest level reached is saved; a level below it is a repeated level.
    /// </summary>
    public class LevelManager : MonoBehaviour
    {
        public static LevelManager instance;
        public WordGameData wordGameData;
        public int selectedLevel;
        public int levelReached;
        public bool isrepeatedLevel;
        public bool isLevelCompeleted;
        public List<string> answerWordList;
        public List<string> extraWordList;
        public List<string> foundExtraWords;
        public char[] swipeButtonLettersArray;

        private void Awake()
        {
            instance = this;
            using (Stream data = typeof(LevelManager).Assembly.GetManifestResourceStream("WordGame.levels.json"))
            {
                wordGameData = JsonUtility.FromJson<WordGameData>(new StreamReader(data).ReadToEnd());
            }
            wordGameData.all_words_amount = wordGameData.levels.Sum(level => level.answer_words.Count);
            levelReached = GamePlayerPrefs.GetInt(ConstantStrings.LEVEL_REACHED, 0);
        }

        private void OnEnable()
        {
            UIButtonInputHandler.OnButtonRealeased += CheckWord;
        }

        private void OnDisable()
        {
            UIButtonInputHandler.OnButtonRealeased -= CheckWord;
        }

        /// <summary>
        /// Sets up level id, counted from 0; past the last level the count starts again.
        /// </summary>
        public void LoadSelectedLevel(int id)
        {
            selectedLevel = id % wordGameData.levels.Count;
            LevelData level = wordGameData.levels[selectedLevel];
            isrepeatedLevel = selectedLevel < levelReached;
            isLevelCompeleted = false;
            answerWordList = level.answer_words;
            extraWordList = level.extra_words;
            foundExtraWords.Clear();
            ExtraButtonUI.instance.DisableNotification();
            swipeButtonLettersArray = level.letters.ToCharArray();
            UIButtonController.instance.UIButtonTextSet();
            WordUIView.instance.CreateWords(answerWordList);
        }

        /// <summary>
        /// The swipe has ended: a new answer word shows in its slots, a new extra word in its
        /// pop-up; anything else changes nothing. Then the word and the line are cleared.
        /// </summary>
        public void CheckWord()
        {
            string word = UIResult.instance.word;
            int index = answerWordList.IndexOf(word);
            if (index >= 0 && !WordUIView.instance.IsShown(index))
            {
                WordUIView.instance.ShowWord(index);
            }
            else if (extraWordList.Contains(word) && !foundExtraWords.Contains(word))
            {
                foundExtraWords.Add(word);
                ExtraWordPopUpUI.instance.ShowExtraWord(word);
                ExtraButtonUI.instance.ActiveNotification();
            }
            UIResult.instance.Clear();
            UILineDrawScript.instance.ResetLine();
        }

        /// <summary>
        /// An answer word now shows in full, swiped or by hints: a compliment, the word saved with
        /// the found words, and once no word is hidden the level is completed and reported.
        /// </summary>
        public void WordFound(int index)
        {
            string word = answerWordList[index];
            ComplimentUI.instance.ShowRandomCompliment(word.Length);
            Tottal_Word found = FileUtil<Tottal_Word>.LoadFile(ConstantStrings.TOTTAL_WORD_FILE) ?? new Tottal_Word();
            if (!found.words_list.Contains(word))
            {
                found.words_list.Add(word);
                FileUtil<Tottal_Word>.SaveFile(ConstantStrings.TOTTAL_WORD_FILE, found);
            }
            if (HintIndex() < 0)
            {
                isLevelCompeleted = true;
                levelReached = System.Math.Max(levelReached, selectedLevel + 1);
                GamePlayerPrefs.SetInt(ConstantStrings.LEVEL_REACHED, levelReached);
                InventoryManager.instance.gameStatistitcs.UpdateData(GameMode.WordGame, levelReached);
                ViewGameOver.instance.Show();
            }
        }

        /// <summary>
        /// The first answer word not yet shown in full, or -1 when all show.
        /// </summary>
        public int HintIndex()
        {
            for (int i = 0; i < answerWordList.Count; i++)
            {
                if (!WordUIView.instance.IsShown(i))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
