using System.Collections.Generic;

namespace Games.WordGame
{
    /// <summary>
    /// The answer words found in all levels, saved in the file TOTTAL_WORD_FILE.
    /// </summary>
    [System.Serializable]
    public class Tottal_Word
    {
        public List<string> words_list = new List<string>();
    }
}
