namespace Games.WordGame
{
    /// <summary>
    /// The store's pop-up, opened and closed by ViewInApp; it sells nothing here.
    /// </summary>
    public class PopUPIAP : PopUpMenu<PopUPIAP>
    {
    }
}
