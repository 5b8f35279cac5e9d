namespace Games.WordGame
{
    /// <summary>
    /// A pop-up with a static instance of its own type, set in Awake.
    /// </summary>
    public class PopUpMenu<T> : UIPopUpMenu where T : PopUpMenu<T>
    {
        public static T instance;

        public override void Awake()
        {
            base.Awake();
            instance = (T)this;
        }
    }
}
