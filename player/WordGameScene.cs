// The WORDGAME_Game scene: the word game's managers, every view with its pop-up, the play view's
// letter buttons, line, result, word slots, HUD and pop-up handlers, and the Inspector's values.
using DG.Tweening;
using Games.WordGame;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// WordGame puts everything under the single root "WordGame". The ViewController is made early,
    /// but its view fields are filled only at the end, after each view exists.
    /// </summary>
    static void WordGame()
    {
        Transform root = Make("WordGame", null).transform;
        // Made before OptionUI, whose Awake calls it.
        SoundManager sound = Add<SoundManager>("SoundManager", root);
        sound.effects = Add<AudioSource>("Effects", sound.transform);
        sound.music = Add<AudioSource>("Music", sound.transform);
        sound.music.clip = Clip("theme");
        sound.click = Clip("click");
        sound.error = Clip("error");
        sound.shuffle = Clip("shuffle");
        sound.win = Clip("win");
        GameCurrency currency = Add<GameCurrency>("GameCurrency", root);
        // A completed level is worth 25 diamonds. The rewarded-ad and mega-level rewards are given
        // as min and max pairs: 20 to 50 and 40 to 60.
        currency.diamondsData = new DiamondsData { level_completed_diamond_value = 25, reward_ads_min = 20, reward_ads_max = 50, mega_level_min = 40, mega_level_max = 60 };
        Add<LevelManager>("LevelManager", root);
        Add<GameManager>("GameManager", root);
        Add<EscapeManager>("EscapeManager", root);
        ViewController views = Add<ViewController>("ViewController", root);

        ViewMenu menu = Add<ViewMenu>("ViewMenu", root);
        menu.wordlogo = Make("Logo", menu.transform);
        menu.playButton = Make("Play", menu.transform);

        // The play view: its Camera maps the pointer for the line.
        ViewGame game = Add<ViewGame>("ViewGame", root);
        Transform g = game.transform;
        game.gameObject.AddComponent<Camera>();
        // This CanvasGroup is one that Click checks. While its blocksRaycasts is off, any click
        // under ViewGame except OnReleased is refused.
        game.gameCanvasGroup = game.gameObject.AddComponent<CanvasGroup>();
        // The Diamonds object is made with a RectTransform and a TextMeshProUGUI and kept through
        // its TMP_Text base. Its RectTransform is what lets the cast for reward.target succeed.
        currency.diamondText = Make("Diamonds", g, typeof(RectTransform), typeof(TextMeshProUGUI)).GetComponent<TMP_Text>();
        currency.diamondText.transform.localPosition = new Vector3(300, 600);
        WordUIView words = Add<WordUIView>("WordHolder", g);
        words.transform.localPosition = new Vector3(0, 300);
        // Each letter slot is built from this prefab and starts with the text "_".
        words.letterPrefab = Engine.Asset(() => Make("Letter", null, typeof(WordClickEvent), typeof(TextMeshProUGUI))).GetComponent<WordClickEvent>();
        words.letterPrefab.GetComponent<TMP_Text>().text = "_";
        Transform holder = Make("SwipeHolder", g).transform;
        holder.localPosition = new Vector3(0, -300);
        UIButtonController buttons = holder.gameObject.AddComponent<UIButtonController>();
        // SwipeHolder has its own CanvasGroup as well. Click walks every parent, so either this
        // group or ViewGame's can block the letter buttons.
        buttons.buttonLayoutCanvasGroup = holder.gameObject.AddComponent<CanvasGroup>();
        buttons.layoutPivotPoint = Make("Pivot", holder).transform;
        // The buttons take their positions pairwise from xs and ys: Button1 at 0,150, Button2 at
        // 140,50, Button3 at 90,-120, Button4 at -90,-120 and Button5 at -140,50. Together they
        // form a ring inside the holder at y -300. The loop reads ys by xs's index, so the two
        // arrays need the same length.
        int[] xs = { 0, 140, 90, -90, -140 }, ys = { 150, 50, -120, -120, 50 };
        for (int i = 0; i < xs.Length; i++)
        {
            UIButtons button = Add<UIButtons>("Button" + (i + 1), holder);
            button.transform.localPosition = new Vector3(xs[i], ys[i]);
            button.buttonText = Tmp("Text", button.transform);
            // buttonControllers gets the buttons in name order, Button1 to Button5.
            buttons.buttonControllers.Add(button);
        }
        UILineDrawScript line = Add<UILineDrawScript>("Line", holder);
        line.line = line.gameObject.AddComponent<LineRenderer>();
        UIResult result = Add<UIResult>("Result", g);
        result.resultText = result.gameObject.AddComponent<TextMeshProUGUI>();
        game.wordholder = words.gameObject;
        game.swipeHolder = holder.gameObject;

        ExtraButtonUI extra = Add<ExtraButtonUI>("ExtraButton", g);
        extra.extranotifyAnimator = extra.gameObject.AddComponent<Animator>();
        game.extraButton = extra.gameObject;
        game.freeButton = Make("FreeButton", g);
        UIBottomHUD hud = Add<UIBottomHUD>("BottomHUD", g);
        // The shuffle and hint buttons are children of BottomHUD, but the game view holds them.
        // The hint button carries the price, diamond, bulb and shadow objects that the HUD refers
        // to.
        game.shuffleButton = Make("ShuffleButton", hud.transform);
        hud.shuffleImage = Make("Image", game.shuffleButton.transform);
        game.hintButton = Make("HintButton", hud.transform);
        hud.hintButtonText = Tmp("Price", game.hintButton.transform);
        hud.diamondObject = Make("Diamond", game.hintButton.transform);
        hud.bulbImage = Make("Bulb", game.hintButton.transform);
        hud.shadow = Make("Shadow", game.hintButton.transform);
        hud.value = 360;
        hud.delay = 4;
        // The HUD gets a value of 360, a delay of 4 and DOTween's FastBeyond360 mode, which lets a
        // rotation go beyond 360 degrees instead of taking the shortest way.
        hud.rotateMode = RotateMode.FastBeyond360;

        ComplimentUI compliment = Add<ComplimentUI>("Compliment", g);
        // Handler makes the hidden pop-up and returns its text through the out parameter, so one
        // call fills both the pop-up field and its text field.
        compliment.compliment = Handler(compliment, out compliment.complimentText);
        compliment.complimentLight = Make("Light", compliment.compliment.transform);
        // There are two easy compliments, two medium ones and three hard ones.
        compliment.easyComplimentList.AddRange(new[] { "Good", "Nice" });
        compliment.mediumComplimentList.AddRange(new[] { "Great", "Well done" });
        compliment.hardComplimentList.AddRange(new[] { "Excellent", "Amazing", "Brilliant" });
        ExtraWordPopUpUI extraWord = Add<ExtraWordPopUpUI>("ExtraWord", g);
        extraWord.extraWordPopup = Handler(extraWord, out extraWord.extraWordText);
        UIWarning warning = Add<UIWarning>("Warning", g);
        warning.warningUI = Handler(warning, out warning.warningText);
        Add<PopUpLevelExit>("PopUpLevelExit", g);
        PopUpReward reward = Add<PopUpReward>("PopUpReward", g);
        reward.collectedDiamondText = Tmp("Collected", reward.transform);
        reward.DiamondsObject = Make("Diamonds", reward.transform);
        reward.DiamondEffect = Engine.Asset(() => Make("DiamondEffect", null));
        // The reward pop-up gets ViewGame as its root holder, and the Diamonds text is the target.
        reward.rootHolderObject = game.gameObject;
        reward.target = (RectTransform)currency.diamondText.transform;

        ViewGameOver over = Add<ViewGameOver>("ViewGameOver", root);
        over.levelCanvasGroup = over.gameObject.AddComponent<CanvasGroup>();
        over.winLight = Make("WinLight", over.transform);
        over.star = Make("Star", over.transform);
        // The chained assignment makes TopHUd and LevelObject the same object, which holds the
        // level text.
        over.TopHUd = over.LevelObject = Make("TopHUD", over.transform);
        over.levelClearText = Tmp("Level", over.TopHUd.transform);
        over.CollectedDiamond = Make("CollectedDiamond", over.transform);
        over.levelCompletedDiamondText = Tmp("Text", over.CollectedDiamond.transform);
        over.button = Make("Next", over.transform);
        over.get5xButton = Make("Get5x", over.transform);
        // The game-over view gets a strength of 300 and a delay of 0.3.
        over.strenth = 300;
        over.delay = 0.3f;

        ViewOption option = Add<ViewOption>("ViewOption", root);
        OptionUI optionUI = option.gameObject.AddComponent<OptionUI>();
        PopUpSetting setting = Add<PopUpSetting>("PopUpSetting", option.transform);
        optionUI.soundToggle = Add<Toggle>("Sound", setting.transform);
        // Each toggle's onValueChanged is replaced by a lambda that ignores the new value. Every
        // change therefore calls the OptionUI handler once, whichever state it turned to.
        optionUI.soundToggle.onValueChanged = on => optionUI.OnSoundButton();
        optionUI.musicToggle = Add<Toggle>("Music", setting.transform);
        optionUI.musicToggle.onValueChanged = on => optionUI.OnMusicButton();

        ViewInGameOption inGameOption = Add<ViewInGameOption>("ViewInGameOption", root);
        PopUpProfile profile = Add<PopUpProfile>("PopUpProfile", inGameOption.transform);
        profile.levelText = Tmp("Level", profile.transform);

        ViewLevelProfile levelProfile = Add<ViewLevelProfile>("ViewLevelProfile", root);
        // InitLevelOnstart sits on the view itself, while its content is the "Levels" object under
        // PopUpLevel.
        InitLevelOnstart levels = levelProfile.gameObject.AddComponent<InitLevelOnstart>();
        levels.content = Make("Levels", Add<PopUpLevel>("PopUpLevel", levelProfile.transform).transform).transform;
        levels.levelButtonPrefab = Engine.Asset(() => Make("Level", null, typeof(LevelButtonHandler), typeof(TextMeshProUGUI))).GetComponent<LevelButtonHandler>();
        LevelWarning levelWarning = Add<LevelWarning>("Warning", levelProfile.transform);
        levelWarning.warningUI = Handler(levelWarning, out levelWarning.warningText);

        ViewTottalWord tottalWord = Add<ViewTottalWord>("ViewTottalWord", root);
        SG.InitOnStart wordRows = tottalWord.gameObject.AddComponent<SG.InitOnStart>();
        PopUpTottalword tottal = Add<PopUpTottalword>("PopUpTottalword", tottalWord.transform);
        tottal.tottalwordText = Tmp("Count", tottal.transform);
        // The "No words found yet" label is kept as a GameObject, so it can be shown or hidden as
        // a whole.
        tottal.noWordFoundText = Tmp("NoWords", tottal.transform, "No words found yet").gameObject;
        tottal.LoopVerticalScrollRect = Add<LoopVerticalScrollRect>("Scroll", tottal.transform);
        wordRows.content = Make("Content", tottal.LoopVerticalScrollRect.transform).transform;
        // Rows of the word list are made from a plain TextMeshProUGUI prefab under the scroll's
        // Content object.
        wordRows.rowPrefab = Engine.Asset(() => Make("Word", null, typeof(TextMeshProUGUI))).GetComponent<TMP_Text>();

        ViewExtraWord extraWords = Add<ViewExtraWord>("ViewExtraWord", root);
        PopUpExtraWord extraList = Add<PopUpExtraWord>("PopUpExtraWord", extraWords.transform);
        extraList.extraWordsText = Tmp("Words", extraList.transform);
        ViewQuit quit = Add<ViewQuit>("ViewQuit", root);
        Add<PopUpQuit>("PopUpQuit", quit.transform);
        ViewInApp inApp = Add<ViewInApp>("ViewInApp", root);
        Add<PopUPIAP>("PopUPIAP", inApp.transform);
        ViewRateNow rateNow = Add<ViewRateNow>("ViewRateNow", root);
        rateNow.appNameText = Tmp("AppName", rateNow.transform, "Word Game");
        Add<PopUpRateUs>("PopUpRateUs", rateNow.transform);
        // Hidden until ShowLoading shows it, lifts its door and hides it again.
        ViewLoading loading = Add<ViewLoading>("ViewLoading", root);
        // The door is a child of the loading view, so it is hidden along with it.
        loading.door = Make("Door", loading.transform);
        loading.gameObject.SetActive(false);

        // The chained assignment makes the menu both the main menu and the initial view.
        views.mainMenuView = views.initView = menu;
        views.inGameView = game;
        views.gameOver = over;
        views.optionView = option;
        views.inGameOptionView = inGameOption;
        views.levelProfileView = levelProfile;
        views.quitView = quit;
        views.tottalwordView = tottalWord;
        views.extrawordView = extraWords;
        views.inAppView = inApp;
        views.rateNowView = rateNow;
    }

    /// <summary>
    /// A label's text defaults to the empty string.
    /// </summary>
    static TMP_Text Tmp(string name, Transform parent, string text = "")
    {
        TMP_Text label = Add<TextMeshProUGUI>(name, parent);
        label.text = text;
        return label;
    }

    static AudioClip Clip(string name)
    {
        return new AudioClip { name = name };
    }

    /// <summary>A pop-up handler's pop-up: hidden, faded through its CanvasGroup, holding a text.</summary>
    static GameObject Handler(BasePopUphandler handler, out TMP_Text text)
    {
        // The CanvasGroup is passed to Make so that it exists for the handler to fetch. The pop-up
        // is switched off after its text is made, so the text is inactive too. Every such pop-up
        // is named "Popup" with a child "Text", so Tap by name reaches the first active one.
        GameObject popUp = Make("Popup", handler.transform, typeof(CanvasGroup));
        handler.canvasGroup = popUp.GetComponent<CanvasGroup>();
        text = Tmp("Text", popUp.transform);
        popUp.SetActive(false);
        return popUp;
    }
}
