using System.Linq;
using Games;
using Games.Lobby;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LobbyTests : PlayerTest
{
    const string Welcome = "Canvas/ViewWelcome";

    static void Seed(string statistics)
    {
        PlayerPrefs.SetString(InventoryManager.casualBoxInventory, statistics);
    }

    static GameStatistitcs Saved()
    {
        return JsonUtility.FromJson<GameStatistitcs>(PlayerPrefs.GetString(InventoryManager.casualBoxInventory));
    }

    [Fact]
    public void StartShowsEachGamesLabelFromTheSavedStatistics()
    {
        Assert.Contains("HexaPuzzle \"Levels: 0\"", Player.Show(Welcome));
        Seed("{\"WordGame\":{\"totalLevelCompleted\":4}}");
        Restart();
        Assert.Equal("Levels: 4", Find<Text>(Welcome + "/Scroll/Games/WordGame").text);
    }

    [Fact]
    public void AGameButtonLoadsItsSceneBehindTheLoaderAndCountsThePlay()
    {
        Do("click " + Welcome + " HexaPuzzleGameClicked");
        Assert.Contains("HexaPuzzle", Firebase.Analytics.FirebaseAnalytics.events);
        Assert.True(Player.Object("Canvas/ViewGameLoader").activeInHierarchy);
        Assert.Equal(1, Saved().HexaPuzzle.totalGamePlayed);
        Do("wait 0.5");
        Assert.Equal("HomeHexaPuzzle", SceneManager.GetActiveScene().name);
        Assert.Equal("100", Find<Text>("Canvas/ViewGameLoader/LoadingText").text);
        Assert.False(Player.Object(Welcome).activeInHierarchy);
        Do("wait 1");
        Assert.False(Player.Object("Canvas/ViewGameLoader").activeInHierarchy);
        Assert.True(GameManager.instance.canGameLoad);
        Do("click GameManager Lobby", "click " + Welcome + " HappyGlassClicked");
        Assert.Equal(GameMode.HappyGlass, GameManager.instance.currentGame);
    }

    [Fact]
    public void StartGameWhileALoadRunsDoesNothing()
    {
        GameManager.instance.StartGame(GameMode.Game6, "Game6");
        GameManager.instance.StartGame(GameMode.Game7, "Game7");
        Do("wait 2");
        Assert.True(SceneManager.GetSceneByName("Game6").isLoaded);
        Assert.False(SceneManager.GetSceneByName("Game7").isLoaded);
        Assert.Equal(GameMode.Game6, GameManager.instance.currentGame);
    }

    [Fact]
    public void BackToTheLobbyRaisesTheProfileUnloadsTheGameAndRequestsAVideo()
    {
        Seed("{\"WordGame\":{\"totalLevelCompleted\":3},\"TwoZeroFourEight\":{\"bestScore\":500}}");
        Restart();
        Do("click " + Welcome + " Game6Clicked", "wait 2");
        Assert.Equal(GameMode.Game6, GameManager.instance.currentGame);
        Do("click GameManager Lobby", "wait 0.1");
        Assert.Equal(ProfileLevel.BEGINNER, Profile.instance.profileLevel);
        Assert.False(SceneManager.GetSceneByName("Game6").isLoaded);
        Assert.Equal("Lobby", SceneManager.GetActiveScene().name);
        Assert.True(Player.Object(Welcome).activeInHierarchy);
        Assert.Equal(2, Engine.output.Count(l => l.StartsWith("Ads: rewarded video loaded")));

        Do("click " + Welcome + " Game7Clicked", "wait 0.5", "click Canvas/ViewGameLoader LobbyButton Game7", "wait 0.1");
        Assert.False(SceneManager.GetSceneByName("Game7").isLoaded);
        Assert.True(Player.Object(Welcome).activeInHierarchy);
        Assert.Equal(GameMode.None, GameManager.instance.currentGame);
    }

    [Fact]
    public void TheProfileShowsTheShareOfTasksDoneAndListsThem()
    {
        Seed("{\"WordGame\":{\"totalLevelCompleted\":3},\"TwoZeroFourEight\":{\"bestScore\":500}}");
        Restart();
        Do("click " + Welcome + " LoadProfileView");
        Assert.Equal("BEGINNER", Find<Text>(Welcome + "/ProfileName").text);
        Assert.Equal("67%", Find<Text>(Welcome + "/TaskPercent").text);
        Assert.Equal(0.67f, Find<Image>(Welcome + "/TaskFill").fillAmount, 2);

        Do("click " + Welcome + " OpenTaskInformationPopup", "wait 0.5");
        string list = Player.Show("Canvas/ProfileDescriptionUIPopup");
        Assert.Equal(3, list.Split("TaskInformation(Clone)").Length - 1);
        Assert.Equal(1, list.Split("(Image off)").Length - 1);
        Do("click Canvas/ProfileDescriptionUIPopup ClosePopUp", "wait 0.5");
        Assert.Empty(ProfileDescriptionUIPopup.instance.taskInformationList);
        Assert.Equal(0, Player.Object("Canvas/ProfileDescriptionUIPopup/Scroll/Tasks").transform.childCount);
        Assert.False(Player.Object("Canvas/ProfileDescriptionUIPopup").activeSelf);
    }

    [Fact]
    public void LoadTaskRaisesTheProfileLevelByLevelAndStopsAtTalented()
    {
        Seed("{\"WordGame\":{\"totalLevelCompleted\":5},\"TwoZeroFourEight\":{\"bestScore\":1000}}");
        Restart();
        InventoryManager.instance.LoadTask();
        Assert.Equal(ProfileLevel.AMATEUR, Profile.instance.profileLevel);
        InventoryManager.instance.gameStatistitcs.UpdateData(GameMode.WordGame, 10);
        InventoryManager.instance.gameStatistitcs.UpdateData(GameMode.TwoZeroFourEight, 5000);
        InventoryManager.instance.LoadTask();
        Assert.Equal(ProfileLevel.TALENTED, Profile.instance.profileLevel);
        InventoryManager.instance.LoadTask();
        Assert.Equal(ProfileLevel.TALENTED, Profile.instance.profileLevel);
        Assert.Equal((int)ProfileLevel.TALENTED, PlayerPrefs.GetInt(Profile.profileKey));
    }

    [Fact]
    public void AProfileLevelWithNoTasksShowsNoShare()
    {
        Profile.instance.SetProfileLevel(ProfileLevel.TALENTED);
        Do("click " + Welcome + " LoadProfileView");
        Assert.Equal("", Find<Text>(Welcome + "/TaskPercent").text);
        Assert.Equal(0, Find<Image>(Welcome + "/TaskFill").fillAmount);
    }

    [Fact]
    public void AdsShowOnEveryNthRequestPerGameAndAWatchedVideoRewardsItsGame()
    {
        Do("click AdManager ShowInterstitial HexaPuzzle", "click AdManager ShowInterstitial WordGame");
        Assert.False(Printed("Ads: interstitial shown"));
        Do("click AdManager ShowInterstitial None", "click AdManager ShowInterstitial HexaPuzzle");
        Assert.Single(Engine.output, l => l.StartsWith("Ads: interstitial shown"));

        GameMode rewarded = GameMode.None;
        AdManager.instance.RewardSuccessful += mode => rewarded = mode;
        Do("click AdManager ShowRewardedAd WordGame");
        Assert.Equal(GameMode.WordGame, rewarded);
    }

    [Fact]
    public void AnalyticsSubmitsLogTheSavedFigure()
    {
        Seed("{\"HexaPuzzle\":{\"totalLevelCompleted\":12},\"TwoZeroFourEight\":{\"bestScore\":2048}}");
        Restart();
        Do("click FirebaseManager SubmitGameStartedLogFireBaseEvent Game8",
            "click FirebaseManager SubmitGamesTotalLevelCompleted HexaPuzzle",
            "click FirebaseManager SubmitGamesTotalStar HexaPuzzle",
            "click FirebaseManager SubmitBestScore TwoZeroFourEight");
        Assert.Equal(new[] { "Game8", "post_score(item_name=TotalLevelCompleted, HexaPuzzle=12)",
            "post_score(item_name=TotalStar, HexaPuzzle=12)", "post_score(item_name=BestScore, TwoZeroFourEight=2048)" },
            Firebase.Analytics.FirebaseAnalytics.events.TakeLast(4));
    }

    [Fact]
    public void TheTestSuiteAndThePrivacyPolicyOpen()
    {
        Do("click AdMediationManager ShowMediationTestSuit", "click " + Welcome + " OpenPrivacyPolicy");
        Assert.True(Printed("Mediation test suite opened: lobby-app"));
        Assert.True(Printed("Application.OpenURL: http://studio.example/privacy-policy.html"));
    }

    [Fact]
    public void ReloadViewsPauseAndGameOver()
    {
        Do("click " + Welcome + " Game8Clicked", "wait 2");
        GameObject before = Player.Object("Game8");
        Do("click GameManager Reload Game8", "wait 0.2");
        Assert.True(before == null);
        Assert.Equal("Game8", SceneManager.GetActiveScene().name);
        Do("click GameManager SwitchScene Game8", "wait 0.2");
        Assert.Single(Engine.Roots(), g => g.name == "Game8");

        Do("click ViewController ChangeView Canvas/ViewServiceLoader");
        Assert.True(Player.Object("Canvas/ViewServiceLoader").activeSelf);
        Assert.False(Player.Object(Welcome).activeSelf);

        Do("click GameManager Pause");
        Assert.Equal(0, Time.timeScale);
        Do("click GameManager Resume", "click GameManager GameOver", "click GameManager GameOver");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Printed("game8 interstitial ad"));
    }

    [Fact]
    public void ProgressLastsFromOneStartToTheNext()
    {
        Seed("{\"WordGame\":{\"totalLevelCompleted\":1},\"TwoZeroFourEight\":{\"bestScore\":100}}");
        Restart();
        Do("click " + Welcome + " RollTheBallClicked", "wait 2", "click GameManager Lobby");
        Restart();
        Assert.Equal(ProfileLevel.BEGINNER, Profile.instance.profileLevel);
        Assert.Equal(1, InventoryManager.instance.gameStatistitcs.RollTheBall.totalGamePlayed);
        Assert.Equal("Levels: 1", Find<Text>(Welcome + "/Scroll/Games/WordGame").text);
    }

    [Fact]
    public void SavedStatisticsThatAreNotJsonAreLoggedAndTheScenesValuesStay()
    {
        Seed("not json");
        Restart();
        Assert.True(Printed("problem on loading data or currupted"));
        Assert.Equal("Levels: 0", Find<Text>(Welcome + "/Scroll/Games/HexaPuzzle").text);
    }
}
