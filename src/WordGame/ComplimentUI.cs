/*
 * Picks a random compliment for a word-length bucket and shows it through the base popup cycle for
 * 0.8 seconds. Lengths 0–2 use the easy list, 3–4 the medium list and 5–6 the hard list. Easy and
 * medium compliments appear only on a coin flip, and hard ones always appear. Clearing
 * isComplimentShow suppresses exactly one ShowRandomCompliment call, after which the flag turns
 * itself back on.
 */
using DG.Tweening;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Games.WordGame
{
    public class ComplimentUI : BasePopUphandler
    {
        public static ComplimentUI instance;
        public TMP_Text complimentText;
        public GameObject compliment;
        public GameObject complimentLight;

        [Header("ENTER COMPLIMENT TEXT")]
        public List<string> easyComplimentList;
        public List<string> mediumComplimentList;
        public List<string> hardComplimentList;

        public int randomIndex;

        /// <summary>
        /// When false, the next ShowRandomCompliment shows nothing and only sets this back to true.
        /// </summary>
        public bool isComplimentShow=true;

        private void Awake()
        {
            instance = this;
        }
       public void  ShowRandomCompliment(int wordLength)
        {
            if (isComplimentShow)
            {
                // Example: a wordLength of 4 picks the medium list. Values below 0 or above 6
                // match no case, so nothing is shown.
                switch (wordLength)
                {
                    case 0:
                        GenerateComplimentText(WordType.easy);
                        break;
                    case 1:
                        GenerateComplimentText(WordType.easy);
                        break;
                    case 2:
                        GenerateComplimentText(WordType.easy);
                        break;
                    case 3:
                        GenerateComplimentText(WordType.medium);
                        break;
                    case 4:
                        GenerateComplimentText(WordType.medium);
                        break;
                    case 5:
                        GenerateComplimentText(WordType.hard);
                        break;
                    case 6:
                        GenerateComplimentText(WordType.hard);
                        break;
                }
            }
            else
            {
                isComplimentShow = true;
            }


        }
        public void GenerateComplimentText(WordType wordType)
        {
            switch (wordType)
            {
                case WordType.easy:
                    // Integer Random.Range excludes its upper bound, so the index is in [0,
                    // Count). An empty list yields 0, and indexing it throws.
                    randomIndex = Random.Range(0, easyComplimentList.Count);
                    if (IsShow())
                    {
                        ShowWithType(easyComplimentList[randomIndex]);
                    }
                    break;
                case WordType.medium:
                    randomIndex = Random.Range(0, mediumComplimentList.Count);
                    if (IsShow())
                    {
                        ShowWithType(mediumComplimentList[randomIndex]);
                    }
                    break;
                case WordType.hard:
                    // Unlike easy and medium, the hard case skips IsShow, so a hard word always
                    // gets a compliment.
                    randomIndex = Random.Range(0, hardComplimentList.Count);

                    ShowWithType(hardComplimentList[randomIndex]);
                    break;


            }

        }
        public bool IsShow()
        {
            // Random.value lies in [0, 1], so this returns true about half the time.
            if (Random.value >= .5)
            {
                return true;
            }
            return false;
        }
        
        void ShowWithType(string text)
        {
            // Set before ShowPopUP because the base coroutine waits on this field.
            delay = .8f;

            complimentText.text = text;
            ShowPopUP(compliment);
            // From() animates from scale 0 up to each object's current scale. These tweens run
            // even when the base handler ignored the show because another popup was active.
            complimentLight.transform.DOScale(0, 1f).From();
            compliment.transform.DOScale(0, .2f).From();
        }
    }
}
