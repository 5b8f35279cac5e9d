namespace Games.Lobby
{
    /// <summary>
    /// The scenes the lobby loads; each member's name is the scene's name.
    /// </summary>
    public enum SceneName
    {
        Lobby,
        HomeHexaPuzzle,
        HomeRollTheBall,
        MainMenuHappyGlass,
        WORDGAME_Game,
        TwoZeroFourEight,
        Game6,
        Game7,
        Game8
    }
}
