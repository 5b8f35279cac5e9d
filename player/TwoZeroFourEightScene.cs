// The TwoZeroFourEight scene: the board (its tiles, score, buttons, title, game-over and pause screens),
// the UI and ad managers, the camera, and the tile and help-screen prefabs that the game loads.
using Games.TwoZeroFourEight;
using UnityEngine;

public static partial class Scenes
{
    /// <summary>
    /// Resources.assets gets both prefabs before any object of the scene is made. Each is keyed by
    /// its load path exactly as written, including the different case of "prefebs" and "Prefebs".
    /// </summary>
    static void TwoZeroFourEight()
    {
        Resources.assets["prefebs/GamePlay/Tile"] = Engine.Asset(() =>
        {
            GameObject tile = Make("Tile", null);
            Add<tk2dSprite>("Sprite", tile.transform);
            Add<TextMesh>("txtNo", tile.transform);
            return tile;
        });
        // The help screen is a 6 by 10 tappable box at z -2. That puts it nearer the camera at z
        // -5 than the game-over and pause screens at -1.
        Resources.assets["Prefebs/helpScreen"] = Engine.Asset(() => Button("helpScreen", null, 0, 0, -2, 6, 10));

        Place(Make("Main Camera", null, typeof(Camera)), 0, 0, -5).tag = "MainCamera";
        Gameplay_Script board = Add<Gameplay_Script>("Board", null);
        // There is one colour per tile value, with each channel between 0 and 1.
        board.two = new Color(0.93f, 0.89f, 0.85f);
        board.four = new Color(0.93f, 0.88f, 0.78f);
        board.eight = new Color(0.95f, 0.69f, 0.47f);
        board.sixteen = new Color(0.96f, 0.58f, 0.39f);
        board.thirtyTwo = new Color(0.96f, 0.49f, 0.37f);
        board.sixtyFour = new Color(0.96f, 0.37f, 0.23f);
        board.oneTwoEight = new Color(0.93f, 0.81f, 0.45f);
        board.twoFiveSix = new Color(0.93f, 0.8f, 0.38f);
        board.fiveOneTwo = new Color(0.93f, 0.78f, 0.31f);
        board.oneZeroTwoFour = new Color(0.93f, 0.77f, 0.25f);
        board.twoZeroFourEight = new Color(0.93f, 0.76f, 0.18f);
        Transform b = board.transform;
        Make("Tiles", b);
        // The Score group sits at y 3.6, with the current score one unit to the left and the best
        // score one unit to the right.
        Transform score = Place(Make("Score", b), 0, 3.6f, 0).transform;
        Add<TextMesh>("txt_score", Place(Make("Score", score), -1, 0, 0).transform);
        Add<TextMesh>("txt_bestscore", Place(Make("Best", score), 1, 0, 0).transform);
        // The three top buttons share y 4.6, and each gets the default 1 by 1 box.
        Button("btn_play", b, -2.1f, 4.6f, 0);
        Button("btn_home", b, -0.7f, 4.6f, 0);
        Button("btn_pause", b, 2.1f, 4.6f, 0);
        Transform title = Place(Add<s_CloudMove>("Title", b).gameObject, 0, 6, 0).transform;
        Add<Animator>("blue_eye", Make("main-jelly", title).transform);
        Add<Animator>("pink_eye", Place(Make("pink", title), -1, 0, 0).transform);
        Add<Animator>("violet_eye", Place(Make("violet", title), 1, 0, 0).transform);
        Place(Make("cloud_center", title), 0.5f, 1, 0);
        Place(Make("cloud_right", title), 1.5f, 1.2f, 0);
        Place(Make("cloud_left", title), -1.1f, 0.8f, 0);

        // The game-over and pause screens both sit at z -1 and start inactive. Each has its own
        // button named Lobby at 1,-2, so "tap Lobby" reaches the one on whichever screen is
        // active.
        Transform over = Place(Add<s_gameOver>("Gameover", b).gameObject, 0, 0, -1).transform;
        Place(Add<TextMesh>("txt_score", over).gameObject, 0, 0.5f, 0);
        Place(Add<TextMesh>("txt_bestscore", over).gameObject, 0, -0.5f, 0);
        Button("Lobby", over, 1, -2, 0);
        over.gameObject.SetActive(false);
        GameObject pause = Place(Make("Pause_Screen", b), 0, 0, -1);
        Button("btn_rateUs", pause.transform, -1, -2, 0);
        Button("Lobby", pause.transform, 1, -2, 0);
        pause.SetActive(false);

        UIManager ui = Add<UIManager>("UIManager", null);
        ui.pauseScreen = pause;
        ui.clickSound = Sound("ClickSound", ui.transform, "click");
        ui.jellySound = Sound("JellySound", ui.transform, "jelly");
        Add<FrequencyManager>("FrequencyManager", null);
    }

    /// <summary>
    /// Place sets the local position and returns the same object, so the calls can be nested inside
    /// Make and Add.
    /// </summary>
    static GameObject Place(GameObject go, float x, float y, float z)
    {
        go.transform.localPosition = new Vector3(x, y, z);
        return go;
    }

    /// <summary>A tappable object: a box collider of the given size at x, y, z.</summary>
    static GameObject Button(string name, Transform parent, float x, float y, float z, float width = 1, float height = 1)
    {
        // The box is one unit deep, and the default width and height make it 1 by 1.
        BoxCollider box = Add<BoxCollider>(name, parent);
        box.size = new Vector3(width, height, 1);
        return Place(box.gameObject, x, y, z);
    }

    /// <summary>
    /// The clip carries only a name.
    /// </summary>
    static AudioSource Sound(string name, Transform parent, string clip)
    {
        AudioSource source = Add<AudioSource>(name, parent);
        source.clip = new AudioClip { name = clip };
        return source;
    }
}
