// The scenes as the editor would have saved them: the objects the scripts find by name, path or
// reference, and the values the Inspector holds. Art is left out (blank placeholders).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static partial class Scenes
{
    public static void Register()
    {
        SceneManager.Register("Lobby", Lobby);
        SceneManager.Register("TwoZeroFourEight", TwoZeroFourEight);
        SceneManager.Register("WORDGAME_Game", WordGame);
        foreach (string name in new[] { "HomeHexaPuzzle", "HomeRollTheBall", "MainMenuHappyGlass", "Game6", "Game7", "Game8" })
            SceneManager.Register(name, () => Make(name, null));
    }

    /// <summary>A new object under parent (a root when null) with the given components.</summary>
    static GameObject Make(string name, Transform parent, params Type[] components)
    {
        var go = new GameObject(name, components);
        if (parent != null) go.transform.SetParent(parent, false);
        return go;
    }

    /// <summary>A new object under parent holding one component of type T, which is returned.</summary>
    static T Add<T>(string name, Transform parent) where T : Component
    {
        return Make(name, parent).AddComponent<T>();
    }
}
