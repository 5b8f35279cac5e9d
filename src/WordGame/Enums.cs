namespace Games.WordGame
{
    /// <summary>
    /// The states of a letter button while a word is swiped.
    /// </summary>
    public class Enums
    {
        public enum ButtonEvent { init, click, enter }
        public enum ButtonState { unSelected, selected }
        public enum UIAnimationState { init, scaled }
    }

    /// <summary>
    /// The compliment bands, by word length.
    /// </summary>
    public enum WordType { easy, medium, hard }
}
