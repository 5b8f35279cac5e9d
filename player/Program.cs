// The start: plays the Unity player's part. It registers the scenes, loads Lobby, then reads one
// command a line from standard input and runs one frame after each (see README.md).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Player drives the engine by hand. Boot loads Lobby, and each Do runs one command and then one
/// Engine.Step, so frames advance through those steps and through the wait command.
/// </summary>
public static class Player
{
    /// <summary>Where progress is kept from one start to the next.</summary>
    public static readonly string SaveFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GamesCollection");

    /// <summary>
    /// The loop ends when ReadLine returns null at the end of input, or at a line that is "quit"
    /// once trimmed. Blank lines run no command and no frame.
    /// </summary>
    public static void Main()
    {
        Boot(SaveFolder);
        string line;
        while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
        {
            if (line.Trim().Length > 0) Do(line);
        }
    }

    /// <summary>Resets the engine, registers the scenes and loads Lobby.</summary>
    public static void Boot(string saveFolder)
    {
        Engine.Reset();
        // The save folder is set before Lobby loads, so anything the Lobby objects read or write
        // under persistentDataPath while loading uses the given folder.
        Application.persistentDataPath = saveFolder;
        Scenes.Register();
        // The load is stepped until isDone. One more frame then runs, so the scene's new objects
        // get a frame after loading finishes.
        AsyncOperation load = SceneManager.LoadSceneAsync("Lobby", LoadSceneMode.Single);
        while (!load.isDone) Engine.Step();
        Engine.Step();
    }

    /// <summary>Carries out one command, then runs one frame.</summary>
    public static void Do(string line)
    {
        // With a count of 4, Split keeps the fourth word together with the rest of the line. For
        // example, "click Canvas/ViewWelcome Open a b" passes "a b" as the argument.
        string[] words = line.Trim().Split(' ', 4, StringSplitOptions.RemoveEmptyEntries);
        try
        {
            // A missing word, as in "tap" alone, throws IndexOutOfRangeException, which the first
            // catch prints as a "cannot:" line.
            switch (words[0])
            {
                case "click": Click(Object(words[1]), words[2], words.Length > 3 ? words[3] : null); break;
                case "tap": Tap(words[1]); break;
                case "swipe": Gesture.Swipe(Direction(words[1])); break;
                case "key": Input.keyDown = KeyCode.Escape; break;
                case "network": Application.internetReachability = words[1] == "off" ? NetworkReachability.NotReachable : NetworkReachability.ReachableViaLocalAreaNetwork; break;
                case "wait": Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture)); break;
                case "show": Console.Write(Show(words.Length > 1 ? words[1] : null)); break;
                default: Console.WriteLine("unknown command: " + words[0]); break;
            }
        }
        catch (Exception e) when (!(e is TargetInvocationException))
        {
            Console.WriteLine("cannot: " + e.Message);
        }
        catch (TargetInvocationException e)
        {
            Engine.Report(e);
        }
        // The frame runs whether the command succeeded or failed.
        Engine.Step();
    }

    /// <summary>The object at a path of names from a root, e.g. "Canvas/ViewWelcome".</summary>
    public static GameObject Object(string path)
    {
        // Split with a count of 2 cuts at the first slash only. For example,
        // "Canvas/ViewWelcome/Scroll" gives the root name "Canvas" and the path
        // "ViewWelcome/Scroll" for Transform.Find. When several roots share the name, the first
        // one under which the rest of the path is found wins.
        string[] parts = path.Split('/', 2);
        foreach (GameObject root in Engine.Roots().Where(r => r.name == parts[0]))
        {
            Transform t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
            if (t != null) return t.gameObject;
        }
        throw new ArgumentException("no object " + path);
    }

    /// <summary>What a button does: calls the method on the component that has it, unless a CanvasGroup
    /// over it blocks no raycasts; a release still reaches the button it was pressed on.</summary>
    static void Click(GameObject go, string method, string arg)
    {
        if (!go.activeInHierarchy) throw new InvalidOperationException(go.name + " is not active");
        // The walk runs from the object up through every parent. OnReleased skips the walk, so a
        // release still arrives after a group has switched off raycasts.
        for (Transform t = go.transform; t != null && method != "OnReleased"; t = t.parent)
            if (t.GetComponent<CanvasGroup>() is CanvasGroup group && !group.blocksRaycasts) throw new InvalidOperationException(go.name + " takes no input now");
        foreach (Component c in go.GetComponents<Component>())
        {
            // Only the name and the parameter count are matched: zero parameters without an
            // argument, one with it. The first component in GetComponents order that has such a
            // public method gets the call, and the rest are not tried.
            MethodInfo m = c.GetType().GetMethods().FirstOrDefault(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
            if (m == null) continue;
            object[] args = arg == null ? null : new[] { Argument(m.GetParameters()[0].ParameterType, arg) };
            object result = m.Invoke(c, args);
            // An iterator method's body does not run until it is enumerated. Starting the returned
            // IEnumerator as a coroutine on its own component is what makes the method take effect
            // over later frames.
            if (result is System.Collections.IEnumerator routine && c is MonoBehaviour mb) mb.StartCoroutine(routine);
            return;
        }
        throw new ArgumentException("no method " + method + " on " + go.name);
    }

    /// <summary>
    /// Argument turns the text into the parameter's type. Enums are read by member name, GameObject
    /// and component parameters by object path, and anything else through Convert.ChangeType with
    /// the invariant culture, so "2.5" becomes a float 2.5.
    /// </summary>
    static object Argument(Type type, string text)
    {
        if (type == typeof(string)) return text;
        if (type.IsEnum) return Enum.Parse(type, text);
        if (type == typeof(GameObject)) return Object(text);
        if (typeof(Component).IsAssignableFrom(type)) return Object(text).GetComponent(type);
        return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    static void Tap(string name)
    {
        // Tap searches every root's tree and takes the first active object with the name, so with
        // duplicate names the tree order decides. The pointer position is set to that object's
        // world position before the tap.
        GameObject go = Engine.Roots().SelectMany(Engine.Tree).FirstOrDefault(g => g.name == name && g.activeInHierarchy);
        if (go == null) throw new ArgumentException("no active object " + name);
        Input.mousePosition = go.transform.position;
        Gesture.ShortTap(go.transform.position);
    }

    static Vector2 Direction(string word)
    {
        switch (word)
        {
            case "left": return new Vector2(-1, 0);
            case "right": return new Vector2(1, 0);
            case "up": return new Vector2(0, 1);
            case "down": return new Vector2(0, -1);
        }
        throw new ArgumentException("no direction " + word);
    }

    /// <summary>The screen in words: the active objects under the path with their places (x,y from their
    /// parent), texts, fills and switched-off parts.</summary>
    public static string Show(string path)
    {
        var text = new StringBuilder();
        // Without a path, every root is described; with a path, only that object and what lies
        // under it.
        foreach (GameObject root in path == null ? Engine.Roots().ToArray() : new[] { Object(path) })
            Describe(root, 0, text);
        return text.ToString();
    }

    static void Describe(GameObject go, int depth, StringBuilder text)
    {
        // An inactive object returns at once, so none of its children print either.
        if (!go.activeInHierarchy) return;
        text.Append(new string(' ', depth * 2)).Append(go.name);
        Vector3 at = go.transform.localPosition;
        // The position is left out when both x and y are zero, z is never printed, and at most two
        // decimals show: 1.234, -0.5 prints " at 1.23,-0.5".
        if (at.x != 0 || at.y != 0) text.Append(" at ").Append(string.Format(CultureInfo.InvariantCulture, "{0:0.##},{1:0.##}", at.x, at.y));
        foreach (Component c in go.GetComponents<Component>())
        {
            // Any component with a public field named text has its value printed in quotes. A fill
            // is printed only when it is not 1, and a disabled Behaviour is printed by its type
            // name with "off".
            object value = c.GetType().GetField("text")?.GetValue(c);
            if (value != null) text.Append(" \"").Append(value).Append('"');
            if (c is Image image && image.fillAmount != 1) text.Append(" fill=").Append(image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture));
            if (c is Toggle toggle) text.Append(toggle.isOn ? " [on]" : " [off]");
            if (c is Behaviour b && !b.enabled) text.Append(" (" + c.GetType().Name + " off)");
        }
        text.AppendLine();
        foreach (Transform child in go.transform) Describe(child.gameObject, depth + 1, text);
    }
}
