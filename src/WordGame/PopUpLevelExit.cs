namespace Games.WordGame
{
    /// <summary>
    /// The play view's leave-level pop-up, closed with ViewGame.
    /// </summary>
    public class PopUpLevelExit : PopUpMenu<PopUpLevelExit>
    {
    }
}
