namespace Games
{
    /// <summary>
    /// The games of the collection. The lobby logs each start to analytics under the member's name.
    /// </summary>
    public enum GameMode
    {
        None,
        HexaPuzzle,
        RollTheBall,
        HappyGlass,
        WordGame,
        TwoZeroFourEight,
        Game6,
        Game7,
        Game8
    }
}
