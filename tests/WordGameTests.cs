using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Games.WordGame;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The word game, played through the player from the lobby, then its rules.</summary>
public class WordGameTests : PlayerTest
{
    const string W = "WordGame/", Game = W + "ViewGame", Hud = Game + "/BottomHUD", Over = W + "ViewGameOver";

    public WordGameTests()
    {
        // A fresh start of the game: the statics that no scene load resets.
        typeof(BasePopUphandler).GetField("isShow", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
        EscapeManager.isPopUp = false;
        UIButtonInputHandler.buttonClickCount = 0;
        UnityEngine.Random.InitState(7);
    }

    /// <summary>Opens the word game from the lobby on these saves.</summary>
    void Open(int levelReached = 0, int diamonds = 0)
    {
        PlayerPrefs.SetInt(ConstantStrings.LEVEL_REACHED, levelReached);
        PlayerPrefs.SetInt(ConstantStrings.DIAMONDS, diamonds);
        Do("click Canvas/ViewWelcome WordGameClicked", "wait 1");
    }

    void Play(int levelReached = 0, int diamonds = 0)
    {
        Open(levelReached, diamonds);
        Do("click " + W + "ViewMenu OnStarGame", "wait 1.5");
    }

    static string Button(char letter)
    {
        return Enumerable.Range(1, 5).Select(i => Game + "/SwipeHolder/Button" + i).First(p => Find<UIButtons>(p).buttonText.text == letter.ToString());
    }

    /// <summary>Swipes the word over the letter buttons, then waits for its pop-up to go.</summary>
    void Swipe(params string[] words)
    {
        foreach (string word in words)
        {
            string first = "click " + Button(word[0]);
            Do(new[] { first + " OnButtonClick", first + " OnButtonDrag" }
                .Concat(word.Skip(1).Select(c => "click " + Button(c) + " OnButtonEnter"))
                .Concat(new[] { first + " OnReleased", "wait 1.5" }).ToArray());
        }
    }

    static string Text(string path) { return Find<TMP_Text>(path).text; }
    static bool Active(string path) { return Player.Object(path).activeInHierarchy; }
    static string Letters(int word) { return string.Concat(Player.Object(Game + "/WordHolder/Word" + word).transform.Cast<Transform>().Select(t => t.GetComponent<TMP_Text>().text)); }
    static string ButtonLetters() { return string.Concat(Enumerable.Range(1, 5).Select(i => Text(Game + "/SwipeHolder/Button" + i + "/Text"))); }
    static int Diamonds { get { return GameCurrency.instance.Diamonds; } }
    static List<string> Found { get { return FileUtil<Tottal_Word>.LoadFile(ConstantStrings.TOTTAL_WORD_FILE)?.words_list; } }

    [Fact]
    public void WordGameClickedOpensTheMenuWithTheSavedSoundSettings()
    {
        GamePlayerPrefs.SetBool(ConstantStrings.MUSIC, false);
        Open();
        Assert.True(Active(W + "ViewMenu"));
        Assert.False(Active(Game));
        Assert.True(Find<AudioSource>(W + "SoundManager/Music").mute);
        Assert.False(Find<AudioSource>(W + "SoundManager/Effects").mute);
        Assert.False(Find<Toggle>(W + "ViewOption/PopUpSetting/Music").isOn);
        Assert.True(Printed("AudioSource Music plays theme (muted)"));
    }

    [Fact]
    public void PlayPutsTheLettersOnTheButtonsAndEmptySlotsForEachWord()
    {
        Play();
        Assert.Equal("TAEHR", ButtonLetters());
        Assert.Equal(new[] { "___", "____", "_____" }, new[] { Letters(1), Letters(2), Letters(3) });
    }

    [Fact]
    public void SwipedWordsShowInTheirSlotsOrTheExtraWordPopUpAndOnlyOnce()
    {
        Play();
        Swipe("HEART", "HEART");
        Assert.Equal("HEART", Letters(3));
        Assert.Contains(Text(Game + "/Compliment/Popup/Text"), ComplimentUI.instance.hardComplimentList);
        Assert.Equal(new[] { "HEART" }, Found);
        Assert.Equal(0, UILineDrawScript.instance.lineHitCount);
        Assert.Equal("", Text(Game + "/Result"));
        Swipe("HAT");
        Assert.Equal("HAT", Text(Game + "/ExtraWord/Popup/Text"));
        Assert.True(Find<Animator>(Game + "/ExtraButton").GetBool("isExtraNotify"));
        Swipe("HAT", "TAR");
        Assert.Equal(new[] { "HAT" }, LevelManager.instance.foundExtraWords);
        Assert.Equal("___", Letters(1));
        Assert.Equal(new[] { "HEART" }, Found);
        string tap = "click " + Button('H');
        Do(tap + " OnButtonClick", tap + " OnReleased", tap + " OnButtonClick", tap + " OnReleased", tap + " OnButtonClick");
        Assert.True(Active(Game + "/Warning/Popup"));
        Assert.Equal(ConstantStrings.SWIPE_ERROR, Text(Game + "/Warning/Popup/Text"));
        // The release reaches its button while the warning holds input.
        Do(tap + " OnReleased", "wait 1");
        Swipe("EAT");
        Assert.Equal("EAT", Letters(1));
    }

    [Fact]
    public void TheLastWordCompletesTheLevelAndNextLoadsTheNextOne()
    {
        Play();
        Swipe("EAT", "HAT", "HEAT", "HEART");
        Assert.True(Active(Over));
        Assert.Equal("1", Text(Over + "/TopHUD/Level"));
        Assert.Equal("+ 25", Text(Over + "/CollectedDiamond/Text"));
        Assert.False(Active(Over + "/Get5x"));
        Assert.Equal(25, Diamonds);
        Do("click " + Over + " OnNextLevelButton", "wait 1.5");
        Assert.Equal("NOSET", ButtonLetters());
        Assert.False(Find<Animator>(Game + "/ExtraButton").GetBool("isExtraNotify"));
        Assert.False(Printed("word game interstitial ad"));
        Swipe("ONE", "NOTE", "STONE");
        Do("click " + Over + " OnNextLevelButton", "click GameManager Lobby");
        Assert.True(Printed("word game interstitial ad"));
        Assert.Equal("Levels: 2", Find<Text>("Canvas/ViewWelcome/Scroll/Games/WordGame").text);
    }

    [Fact]
    public void MegaLevelPaysFiveTimesTheDrawnAmountAndTheFreeVideoAHundred()
    {
        Play(levelReached: 4);
        Swipe("SIN", "RING", "RINGS");
        int drawn = PlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE);
        Assert.InRange(drawn, 40, 60);
        Assert.Equal("+ " + drawn, Text(Over + "/CollectedDiamond/Text"));
        Assert.Equal(0, Diamonds);
        Do("click " + Over + " OnRewardMultiply", "wait 3");
        Assert.Equal("+ " + drawn * 5, Text(Over + "/CollectedDiamond/Text"));
        Assert.False(Active(Over + "/Get5x"));
        Assert.Equal(drawn * 5, Diamonds);
        Do("click " + Over + " FreeVideoInfo", "wait 1");
        Assert.True(Printed("Ads: rewarded video shown to its end"));
        Assert.Equal(drawn * 5 + 100, Diamonds);
        Assert.False(Active(Game + "/PopUpReward"));
        // Every fifth level is a mega level.
        Assert.Equal(new[] { 5, 10 }, Enumerable.Range(1, 10).Where(level => { LevelManager.instance.selectedLevel = level - 1; return ViewGameOver.instance.IsMegaLevel(); }));
    }

    [Fact]
    public void AFiveTimesVideoAfterAnEarlierFreeVideoStillPaysFiveTimes()
    {
        Play(levelReached: 3);
        Swipe("ART", "STAR", "STAIR");
        Do("click " + Over + " FreeVideoInfo", "wait 1", "click " + Over + " OnNextLevelButton", "wait 1.5");
        Assert.Equal(125, Diamonds);
        Swipe("SIN", "RING", "RINGS");
        int drawn = PlayerPrefs.GetInt(ConstantStrings.MEGA_LEVEL_VALUE);
        Do("click AdManager ShowRewardedAd WordGame", "wait 3");
        Assert.Equal(125 + drawn * 5, Diamonds);
    }

    [Fact]
    public void HintShowsTheNextLetterForTheFreeHintThenDiamondsThenOpensTheStore()
    {
        GamePlayerPrefs.SetBool(ConstantStrings.FREEHITNT, true);
        Play(diamonds: 200);
        string hint = "click " + Hud + " OnHintButton";
        Assert.Equal("free", Text(Hud + "/HintButton/Price"));
        Do(hint, "wait 1.6");
        Assert.Equal("E__", Letters(1));
        Assert.Equal("100", Text(Hud + "/HintButton/Price"));
        Assert.Equal(200, Diamonds);
        Assert.Equal(0, LevelManager.instance.HintIndex());
        Do(hint, "wait 1.6", hint, "wait 1.6");
        Assert.Equal("EAT", Letters(1));
        Assert.Equal(0, Diamonds);
        Assert.Equal(new[] { "EAT" }, Found);
        Assert.Equal(1, LevelManager.instance.HintIndex());
        Do(hint);
        Assert.True(Active(W + "ViewInApp/PopUPIAP"));
        Assert.Equal("____", Letters(2));
    }

    [Fact]
    public void ShuffleTradesTheButtonsPlacesAndHoldsInputOffUntilItEnds()
    {
        Play();
        string[] places = Enumerable.Range(1, 5).Select(i => Player.Object(Game + "/SwipeHolder/Button" + i).transform.position.ToString()).ToArray();
        Do("click " + Hud + " OnShuffleButton", "click " + Button('E') + " OnButtonClick");
        Assert.False(Find<CanvasGroup>(Game + "/SwipeHolder").blocksRaycasts);
        Assert.Equal("", Text(Game + "/Result"));
        Assert.True(Printed("AudioSource Effects plays shuffle"));
        Do("wait 1");
        string[] shuffled = Enumerable.Range(1, 5).Select(i => Player.Object(Game + "/SwipeHolder/Button" + i).transform.position.ToString()).ToArray();
        Assert.NotEqual(places, shuffled);
        Assert.Equal(places.OrderBy(p => p), shuffled.OrderBy(p => p));
        Assert.True(Find<CanvasGroup>(Game + "/SwipeHolder").blocksRaycasts && Find<CanvasGroup>(Game).blocksRaycasts);
    }

    [Fact]
    public void LevelsWarnOnALockedLevelAndLoadAnOpenOneWhichAsARepeatPaysNothing()
    {
        Play(levelReached: 1);
        string levels = W + "ViewLevelProfile/PopUpLevel/Levels/";
        Do("click " + Game + " ShowGameOption", "click " + W + "ViewInGameOption OnLevelButton", "wait 0.5");
        Assert.Equal(new[] { "1", "2", "3 locked" }, new[] { 1, 2, 3 }.Select(i => Text(levels + "Level" + i)));
        Do("click " + levels + "Level3 OnLevelButtonClicked");
        Assert.Equal("Level is Locked", Text(W + "ViewLevelProfile/Warning/Popup/Text"));
        Assert.True(Active(W + "ViewLevelProfile/Warning/Popup"));
        Assert.True(Printed("plays error"));
        Do("wait 1", "click " + levels + "Level1 OnLevelButtonClicked", "wait 1.5");
        Assert.False(Active(W + "ViewLevelProfile"));
        Assert.Equal("TAEHR", ButtonLetters());
        Swipe("EAT", "HEAT", "HEART");
        Assert.True(Active(Over));
        Assert.False(Active(Over + "/CollectedDiamond"));
        Assert.False(Active(Over + "/Get5x"));
        Assert.Equal(0, Diamonds);
    }

    [Fact]
    public void TotalWordsListsTheFoundWordsOrTheNoWordsText()
    {
        System.IO.File.WriteAllText(System.IO.Path.Combine(Application.persistentDataPath, ConstantStrings.TOTTAL_WORD_FILE), "not json");
        Open();
        string popUp = W + "ViewTottalWord/PopUpTottalword";
        Do("click " + W + "ViewMenu OnTottalWords", "wait 0.5");
        Assert.True(Active(popUp + "/NoWords"));
        Do("click " + W + "ViewTottalWord OnClose", "click " + W + "ViewMenu OnStarGame", "wait 1.5");
        Swipe("EAT");
        Do("click " + Game + " GoToHome", "click " + W + "ViewMenu OnTottalWords", "wait 0.5");
        Assert.False(Active(popUp + "/NoWords"));
        Assert.Equal("1  /  18", Text(popUp + "/Count"));
        Assert.Equal("EAT", Text(popUp + "/Scroll/Content/EAT"));
    }

    [Fact]
    public void ExtraWordsViewListsThisLevelsExtraWordsAndClearsTheNotification()
    {
        Play();
        Swipe("HAT", "TEA");
        Do("click " + Game + " ShowExtraWordView", "wait 0.5");
        Assert.Equal("HAT, TEA", Text(W + "ViewExtraWord/PopUpExtraWord/Words"));
        Assert.False(Find<Animator>(Game + "/ExtraButton").GetBool("isExtraNotify"));
        Do("click " + W + "ViewExtraWord OnCloseButton");
        Assert.False(Active(W + "ViewExtraWord"));
    }

    [Fact]
    public void SettingsTogglesFlipAndAreSavedAndShareAndQuitPrint()
    {
        Open();
        string setting = W + "ViewOption/PopUpSetting/";
        Do("click " + W + "ViewMenu OnSetting", "wait 0.5", "click " + setting + "Sound OnPointerClick");
        Assert.Equal("AudioSource Effects plays click (muted)", Engine.output.Last());
        Do("click " + setting + "Music OnPointerClick");
        Assert.False(Find<Toggle>(setting + "Sound").isOn || Find<Toggle>(setting + "Music").isOn);
        Assert.False(GamePlayerPrefs.GetBool(ConstantStrings.SOUND, true) || GamePlayerPrefs.GetBool(ConstantStrings.MUSIC, true));
        Assert.True(Find<AudioSource>(W + "SoundManager/Effects").mute && Find<AudioSource>(W + "SoundManager/Music").mute);
        Do("click " + W + "ViewOption OnShareApp", "click " + W + "ViewOption OnAppQuit", "click " + W + "ViewOption OnClose");
        Assert.True(Printed("Share sheet: " + ConstantStrings.SHARE_APP_TEXT + " https://play.google.com/store/apps/details?id="));
        Assert.True(Printed("Application.Quit"));
        Assert.True(Active(W + "ViewMenu"));
        Assert.False(Active(W + "ViewOption"));
    }

    [Fact]
    public void InGameOptionsStoreAndRateNowOpenAndClose()
    {
        Play(levelReached: 2);
        Do("click " + Game + " ShowBuydiamond", "wait 0.5");
        Assert.True(Active(W + "ViewInApp/PopUPIAP"));
        Do("click " + W + "ViewInApp OnClose", "click " + Game + " ShowGameOption", "wait 0.5");
        Assert.False(Active(W + "ViewInApp"));
        Assert.Equal("Level 3", Text(W + "ViewInGameOption/PopUpProfile/Level"));
        Do("click " + W + "ViewInGameOption OnSettingButton");
        Assert.True(Active(W + "ViewOption"));
        Assert.False(Active(W + "ViewInGameOption"));
        Do("click " + W + "ViewOption OnClose");
        Assert.True(Active(Game) && !Active(W + "ViewMenu"));
        Do("click " + Game + " ShowGameOption", "click " + W + "ViewInGameOption OnHomeButton");
        Assert.False(Active(Game));
        Do("click " + W + "ViewMenu OnShowRating", "wait 0.5", "click " + W + "ViewRateNow OnRateNowButtonClick");
        Assert.True(Printed("Application.OpenURL: https://play.google.com/store/apps/details?id="));
        Do("click " + W + "ViewRateNow OnLaterButtonClick");
        Assert.False(Active(W + "ViewRateNow"));
        Assert.DoesNotContain(ViewRateNow.instance, ViewController.instance.stackUIList);
        Assert.True(Active(W + "ViewMenu"));
    }

    [Fact]
    public void FreeVideoOpensTheRewardPopUpThatCreditsTheDrawnAmountOnceTheGemsLand()
    {
        Play();
        Do("click " + Game + " ShowRewardeVideo", "wait 0.5");
        Assert.True(Printed("word game rewarded ad"));
        int drawn = PlayerPrefs.GetInt(ConstantStrings.REWARD_ADS_VALUE);
        Assert.InRange(drawn, 20, 50);
        Assert.Equal("+" + drawn, Text(Game + "/PopUpReward/Collected"));
        Assert.Equal("free", Text(Hud + "/HintButton/Price"));
        Do("click " + Game + "/PopUpReward OnCollectClicked", "wait 0.6");
        Assert.True(Active(Game + "/DiamondEffect(Clone)"));
        Assert.Equal(0, Diamonds);
        Do("wait 0.6");
        Assert.Null(Player.Object(Game).transform.Find("DiamondEffect(Clone)"));
        Assert.Equal(drawn.ToString(), Text(Game + "/Diamonds"));
        Do("click " + Game + " GoToHome", "key escape", "wait 0.5");
        Assert.True(Active(W + "ViewQuit/PopUpQuit"));
    }

    [Fact]
    public void BackKeyOnTheMenuOpensTheQuitPromptAndLoadingLiftsTheDoor()
    {
        Open();
        Assert.False(Active(W + "ViewLoading"));
        Do("key escape", "wait 0.5");
        Assert.True(Active(W + "ViewQuit/PopUpQuit"));
        Do("click " + W + "ViewQuit OnCancel");
        Assert.False(Active(W + "ViewQuit"));
        Assert.True(Active(W + "ViewMenu"));
        Find<ViewLoading>(W + "ViewLoading").ShowLoading(Find<Games.UIView>(W + "ViewTottalWord"));
        Do("wait 0.6");
        Assert.True(Active(W + "ViewTottalWord"));
        Assert.InRange(Player.Object(W + "ViewLoading/Door").transform.position.y, 1, 14);
        Do("wait 1");
        Assert.False(Active(W + "ViewLoading"));
        Assert.Equal(0, Player.Object(W + "ViewLoading/Door").transform.position.y);
    }

    [Fact]
    public void FreeVideoOfflineWarnsAndThePopUpLockDropsASecondPopUp()
    {
        Play();
        Do("network off", "click " + Game + " ShowRewardeVideo", "network on");
        Assert.True(Active(Game + "/Warning/Popup"));
        Assert.Equal(ConstantStrings.NO_INTERNET_ERR, Text(Game + "/Warning/Popup/Text"));
        ExtraWordPopUpUI.instance.ShowExtraWord("TEA");
        Assert.False(Active(Game + "/ExtraWord/Popup"));
        Do("wait 1");
        ExtraWordPopUpUI.instance.ShowExtraWord("TEA");
        Assert.True(Active(Game + "/ExtraWord/Popup"));
    }

    [Fact]
    public void ComplimentsFollowTheWordLengthBands()
    {
        Open();
        ComplimentUI compliment = ComplimentUI.instance;
        foreach (var band in new[] { (2, compliment.easyComplimentList), (4, compliment.mediumComplimentList), (6, compliment.hardComplimentList), (7, new List<string> { "" }) })
        {
            compliment.complimentText.text = "";
            for (int i = 0; i < 20 && compliment.complimentText.text == ""; i++) compliment.ShowRandomCompliment(band.Item1);
            Assert.Contains(compliment.complimentText.text, band.Item2);
        }
    }
}
