using Games;
using Games.Lobby;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : PlayerTest
{
    [Fact]
    public void StartShowsEachGamesLabelFromTheSavedStatistics()
    {
        Assert.Contains("HexaPuzzle \"Levels: 0\"", Player.Show("Canvas/ViewWelcome"));
        PlayerPrefs.SetString(InventoryManager.casualBoxInventory, "{\"WordGame\":{\"totalLevelCompleted\":4}}");
        Restart();
        Assert.Equal("Levels: 4", Find<Text>("Canvas/ViewWelcome/Scroll/Games/WordGame").text);
    }
}
