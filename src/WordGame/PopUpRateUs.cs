namespace Games.WordGame
{
    /// <summary>
    /// The rating prompt's pop-up, opened and closed by ViewRateNow.
    /// </summary>
    public class PopUpRateUs : PopUpMenu<PopUpRateUs>
    {
    }
}
