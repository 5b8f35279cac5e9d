using System.Collections.Generic;
using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The back key: with no pop-up open and the menu on top of the view stack, it opens the quit
    /// prompt. Views and pop-ups set isPopUp while they are open.
    /// </summary>
    public class EscapeManager : MonoBehaviour
    {
        public static bool isPopUp;

        private void Update()
        {
            Stack<UIView> views = ViewController.instance.stackUIList;
            if (Input.GetKeyDown(KeyCode.Escape) && !isPopUp && views.Peek() == ViewController.instance.mainMenuView)
            {
                ViewQuit.instance.Show();
            }
        }
    }
}
