namespace Games.WordGame
{
    /// <summary>
    /// The quit prompt's pop-up, opened and closed by ViewQuit.
    /// </summary>
    public class PopUpQuit : PopUpMenu<PopUpQuit>
    {
    }
}
