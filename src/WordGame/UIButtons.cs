/*
 * Overrides each input handler only to call the base version, so it behaves exactly like
 * UIButtonInputHandler.
 */
namespace Games.WordGame
{
    public class UIButtons : UIButtonInputHandler
    {
        public override void OnButtonClick()
        {
            base.OnButtonClick();
        }

        public override void OnButtonEnter()
        {
            base.OnButtonEnter();
        }
        public override void OnButtonDrag()
        {
            base.OnButtonDrag();

        }
        public override void OnReleased()
        {
            base.OnReleased();
        }
    }
}
