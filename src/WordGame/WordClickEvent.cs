using UnityEngine;

namespace Games.WordGame
{
    /*
     * Holds this script ;- Each and Every Letter of Unlock Word Panel 
     */
    public class WordClickEvent : MonoBehaviour
    {
        //Attach to all Letters so that we can Identify which word is clicked
        public bool isUnlocked;

        public int indexOfword;

        public void OnWordButtonClick()
        {
        }
    }
}
