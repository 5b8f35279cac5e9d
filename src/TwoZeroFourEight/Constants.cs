namespace Games.TwoZeroFourEight
{
	/// <summary>
	/// State shared by the board and its screens: a paused game ignores swipes, and swipes count
	/// only in play mode.
	/// </summary>
	public static class Constants
	{
		public static bool isGamePause;

		public static bool isGamePlayMode;
	}
}
