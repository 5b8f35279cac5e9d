using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// Shares the game: hands a text with the game's store address to the device's share sheet.
    /// </summary>
    public class AppSharing
    {
        private static AppSharing instance;

        public static AppSharing GetInstance()
        {
            return instance ?? (instance = new AppSharing());
        }

        public void ShareApp(string text)
        {
            ShareSheet.Share(text + " https://play.google.com/store/apps/details?id=" + Application.identifier);
        }
    }
}
