/*
 * Handles input on one letter button. A click starts the drawn line at the button and adds its
 * letter. Dragging extends the line to the pointer. Entering an unselected button while a line is
 * active adds that letter as well. buttonEvent and buttonState gate each step, so a button counts
 * only once until the controller resets it. Release raises a static event that UIButtonController
 * uses to reset every button.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Games.WordGame
{
    public class UIButtonInputHandler : MonoBehaviour
    {

        public delegate void ButtonReleasedDelegate();
        public static event ButtonReleasedDelegate OnButtonRealeased;

        public TMPro.TMP_Text buttonText;
        [Header("UIButton Data")]
        public static int buttonClickCount = 0;
        public int allowedClickCount = 2;

        private Camera cameraLine;
        public Vector3 _linepos;
        public Enums.ButtonState buttonState;
        public Enums.ButtonEvent buttonEvent;
        public Enums.UIAnimationState animationState;

        private void Start()
        {
            buttonEvent = Enums.ButtonEvent.init;
            buttonState = Enums.ButtonState.unSelected;
            // This camera turns the mouse's screen position into a world point while dragging.
            cameraLine = ViewController.instance.inGameView.gameObject.GetComponent<Camera>();
        }
        public virtual void OnButtonClick()
        {
            if (buttonState == Enums.ButtonState.unSelected && buttonEvent == Enums.ButtonEvent.init)
            {
                buttonEvent = Enums.ButtonEvent.click;
                _linepos = transform.position;
                SoundManager.instance.ClickPlay();
                UIButtonController.instance.ButtonScale(this);
                UILineDrawScript.instance.StartPointLine(_linepos);
                UIResult.instance.UpdateText(buttonText.text);
                buttonClickCount += 1;

                if (buttonClickCount > allowedClickCount)
                {
                    UIWarning.instance.ShowWarning(ConstantStrings.SWIPE_ERROR);
                    buttonClickCount = 0;
                }
            }
        }

        public virtual void OnButtonDrag()
        {
            if (buttonEvent == Enums.ButtonEvent.click)
            {
                buttonState = Enums.ButtonState.selected;
                _linepos = cameraLine.ScreenToWorldPoint(Input.mousePosition);
                UILineDrawScript.instance.DragPointLine(_linepos);
                // Only clicks that are never followed by a drag build up toward the warning.
                buttonClickCount = 0;
            }
        }

        public virtual void OnButtonEnter()
        {

            if (buttonState == Enums.ButtonState.unSelected && buttonEvent == Enums.ButtonEvent.init)
            {
                _linepos = transform.position;
                buttonEvent = Enums.ButtonEvent.enter;
                buttonState = Enums.ButtonState.selected;

                // When UILineDrawScript reports a lineHitCount of zero, entering resets all
                // buttons instead of adding this letter.
                if (UILineDrawScript.instance.lineHitCount == 0)
                {
                    UIButtonController.instance.ResetUIButtons();
                }
                else
                {
                    SoundManager.instance.ClickPlay();
                    UIResult.instance.UpdateText(buttonText.text);
                    UILineDrawScript.instance.EnterPointLine(_linepos);
                    UIButtonController.instance.ButtonScale(this);
                }
            }
        }

        public virtual void OnReleased()
        {
            // With no subscribers the event is null, and calling it would throw.
            if (OnButtonRealeased != null)
            {
                OnButtonRealeased();
            }

        }




    }
}
