namespace Games.WordGame
{
    /// <summary>
    /// The level list's pop-up, opened and closed by ViewLevelProfile.
    /// </summary>
    public class PopUpLevel : PopUpMenu<PopUpLevel>
    {
    }
}
