using System;

namespace Games.Lobby
{
    /// <summary>
    /// What the lobby keeps of one game.
    /// </summary>
    [Serializable]
    public class Game
    {
        public int totalGamePlayed;

        /// <summary>
        /// The figure that tasks and reports use: levels completed or best score.
        /// </summary>
        public virtual int Figure()
        {
            return 0;
        }

        public virtual void Report(int value)
        {
        }
    }

    [Serializable]
    public class LevelTypeGame : Game
    {
        public int totalLevelCompleted;

        public override int Figure()
        {
            return totalLevelCompleted;
        }

        public override void Report(int value)
        {
            totalLevelCompleted = Math.Max(totalLevelCompleted, value);
        }
    }

    [Serializable]
    public class BestScoreTypeGame : Game
    {
        public int bestScore;

        public override int Figure()
        {
            return bestScore;
        }

        public override void Report(int value)
        {
            bestScore = Math.Max(bestScore, value);
        }
    }

    /// <summary>
    /// The statistics of every game, saved as JSON by InventoryManager. Each change is saved at once.
    /// </summary>
    [Serializable]
    public class GameStatistitcs
    {
        public LevelTypeGame HexaPuzzle = new LevelTypeGame();
        public LevelTypeGame RollTheBall = new LevelTypeGame();
        public LevelTypeGame HappyGlass = new LevelTypeGame();
        public LevelTypeGame WordGame = new LevelTypeGame();
        public BestScoreTypeGame TwoZeroFourEight = new BestScoreTypeGame();
        public LevelTypeGame Game6 = new LevelTypeGame();
        public LevelTypeGame Game7 = new LevelTypeGame();
        public LevelTypeGame Game8 = new LevelTypeGame();

        /// <summary>
        /// GameMode.None has no game and gives null.
        /// </summary>
        public Game GetGameData(GameMode mode)
        {
            switch (mode)
            {
                case GameMode.HexaPuzzle: return HexaPuzzle;
                case GameMode.RollTheBall: return RollTheBall;
                case GameMode.HappyGlass: return HappyGlass;
                case GameMode.WordGame: return WordGame;
                case GameMode.TwoZeroFourEight: return TwoZeroFourEight;
                case GameMode.Game6: return Game6;
                case GameMode.Game7: return Game7;
                case GameMode.Game8: return Game8;
            }
            return null;
        }

        public void UpdateGamePlayedEntry(GameMode mode)
        {
            GetGameData(mode).totalGamePlayed++;
            InventoryManager.instance.SaveInventory();
        }

        /// <summary>
        /// A game reports its figure; the statistics keep the highest reported.
        /// </summary>
        public void UpdateData(GameMode mode, int value)
        {
            GetGameData(mode).Report(value);
            InventoryManager.instance.SaveInventory();
        }
    }
}
