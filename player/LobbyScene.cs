// The Lobby scene: the managers, the lobby's views and the task pop-up.
using System.Collections.Generic;
using Games;
using Games.Lobby;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Lobby makes the managers as roots first, then the Canvas with its views, and the
    /// ViewController last, once the views it points at exist. Add puts each object under the given
    /// parent, or makes it a root when the parent is null.
    /// </summary>
    static void Lobby()
    {
        Add<GameManager>("GameManager", null);
        InventoryManager inventory = Add<InventoryManager>("InventoryManager", null);
        inventory.gameStatistitcs = new GameStatistitcs();
        // A task counts as done once its game's figure reaches the target. For example, BEGINNER's
        // "Score 500 in 2048" is done when TwoZeroFourEight's best score is 500 or more, and the
        // word game tasks compare levels completed. TALENTED is given no tasks, so its list is
        // empty.
        inventory.levelAchievementLists = new List<LevelAchievement>
        {
            Level(ProfileLevel.NEWBIE, Task("Complete 1 level of the word game", GameMode.WordGame, 1), Task("Score 100 in 2048", GameMode.TwoZeroFourEight, 100)),
            Level(ProfileLevel.BEGINNER, Task("Complete 3 levels of the word game", GameMode.WordGame, 3), Task("Score 500 in 2048", GameMode.TwoZeroFourEight, 500), Task("Score 1000 in 2048", GameMode.TwoZeroFourEight, 1000)),
            Level(ProfileLevel.AMATEUR, Task("Complete 5 levels of the word game", GameMode.WordGame, 5), Task("Score 2000 in 2048", GameMode.TwoZeroFourEight, 2000)),
            Level(ProfileLevel.SKILLED, Task("Complete 10 levels of the word game", GameMode.WordGame, 10), Task("Score 5000 in 2048", GameMode.TwoZeroFourEight, 5000)),
            Level(ProfileLevel.TALENTED),
        };
        Add<Profile>("Profile", null);
        AdManager ads = Add<AdManager>("AdManager", null);
        // Reflection reaches every public field of AdManager whose type is AdShowStatus, so a new
        // field of that type is filled here without another line. A field whose name ends in
        // "Rewarded" gets a totalNumberToShow of 1, and any other gets 2.
        foreach (var field in typeof(AdManager).GetFields())
            if (field.FieldType == typeof(AdShowStatus))
                field.SetValue(ads, new AdShowStatus { totalNumberToShow = field.Name.EndsWith("Rewarded") ? 1 : 2 });
        Add<FirebaseManager>("FirebaseManager", null);
        MediationManager mediation = Add<MediationManager>("MediationManager", null);
        mediation.interstitialAdUnitId = "lobby-interstitial";
        mediation.rewardedAdUnitId = "lobby-rewarded";
        Add<AdMediationManager>("AdMediationManager", null).adId = "lobby-app";

        Transform canvas = Make("Canvas", null).transform;
        ViewWelcome welcome = Add<ViewWelcome>("ViewWelcome", canvas);
        welcome.scroll = Add<ScrollRect>("Scroll", welcome.transform);
        welcome.profileName = Add<Text>("ProfileName", welcome.transform);
        welcome.totalTaskCompletedInPercent = Add<Text>("TaskPercent", welcome.transform);
        welcome.filledImageTotalTaskCompleted = Add<Image>("TaskFill", welcome.transform);
        // The games list is placed under the scroll's object, so its labels are found at paths
        // such as "Canvas/ViewWelcome/Scroll/Games/WordGame".
        GameInventoryManager games = Add<GameInventoryManager>("Games", welcome.scroll.transform);
        games.hexaPuzzleText = Label("HexaPuzzle", games);
        games.rollTheBreakerText = Label("RollTheBall", games);
        games.happyGlassText = Label("HappyGlass", games);
        games.wordGameText = Label("WordGame", games);
        // The chained assignment gives all four message fields the same "Levels: " text.
        games.hexaPuzzleMessage = games.rollTheBallMessage = games.happyGlassMessage = games.wordGameMessage = "Levels: ";
        welcome.gameInventoryManager = games;

        ViewGameLoader loader = Add<ViewGameLoader>("ViewGameLoader", canvas);
        loader.progress = Add<Image>("Progress", loader.transform);
        loader.loadingText = Add<Text>("LoadingText", loader.transform);
        ViewServiceLoader serviceLoader = Add<ViewServiceLoader>("ViewServiceLoader", canvas);
        // The game-over and play views start inactive. Until something activates them, Show prints
        // nothing of them and Click refuses any object under them.
        Add<ViewGameOver>("ViewGameOver", canvas).gameObject.SetActive(false);
        Add<ViewGamePlay>("ViewGamePlay", canvas).gameObject.SetActive(false);

        ProfileDescriptionUIPopup popup = Add<ProfileDescriptionUIPopup>("ProfileDescriptionUIPopup", canvas);
        popup.profileName = Add<Text>("ProfileName", popup.transform);
        popup.scrollRect = Add<ScrollRect>("Scroll", popup.transform);
        popup.layoutGroup = Add<LayoutGroup>("Tasks", popup.scrollRect.transform);
        popup.parentInfo = popup.layoutGroup.transform;
        // The lambda builds one task row, with its tick image and info text as children of the
        // row. The popup keeps the TaskInformation component of the object that Engine.Asset
        // returns.
        popup.taskInformation = Engine.Asset(() =>
        {
            TaskInformation row = Add<TaskInformation>("TaskInformation", null);
            row.tick = Add<Image>("Tick", row.transform);
            row.info = Add<Text>("Info", row.transform);
            return row.gameObject;
        }).GetComponent<TaskInformation>();

        ViewController views = Add<ViewController>("ViewController", null);
        views.viewWelcome = welcome;
        views.viewGameLoader = loader;
        views.viewServiceLoader = serviceLoader;
    }

    /// <summary>
    /// Label puts a Text under the games object and adds an Animator to that same label object. The
    /// Animator goes into animatorList, so the list follows the call order: HexaPuzzle,
    /// RollTheBall, HappyGlass, WordGame.
    /// </summary>
    static Text Label(string name, GameInventoryManager games)
    {
        Text label = Add<Text>(name, games.transform);
        games.animatorList.Add(label.gameObject.AddComponent<Animator>());
        return label;
    }

    /// <summary>
    /// Through params, a level takes any number of tasks, zero included. The array is copied into a
    /// new list.
    /// </summary>
    static LevelAchievement Level(ProfileLevel profile, params Task[] tasks)
    {
        return new LevelAchievement { profile = profile, taskList = new List<Task>(tasks) };
    }

    /// <summary>
    /// A new task starts with isTaskCompleted false and isActive false. It checks the statistics
    /// only after its level's Activate has run.
    /// </summary>
    static Task Task(string info, GameMode game, int target)
    {
        return new Task { taskInfo = info, game = game, target = target };
    }
}
