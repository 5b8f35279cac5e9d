// Stand-in for Unity's scene management (UnityEngine.SceneManagement): the player registers a builder
// for each scene name; LoadSceneAsync builds the scene over a few frames with progress rising to 0.9,
// then raises sceneLoaded; UnloadSceneAsync destroys the scene's objects. Also UnityEngine.Events'
// UnityAction and AsyncOperation.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
}

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        public float progress { get; internal set; }
        public bool isDone { get; internal set; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        internal int handle;
        public string name { get; internal set; }
        public bool isLoaded { get { return SceneManager.loaded.Contains(this); } }
        public bool IsValid() { return handle != 0; }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object o) { return o is Scene s && s.handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        /// <summary>Frames a load takes before the scene is built.</summary>
        const int LoadFrames = 4;

        class Load
        {
            public string name; public LoadSceneMode mode; public AsyncOperation op; public int frame; public Scene unload;
        }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        internal static readonly List<Scene> loaded = new List<Scene>();
        static readonly List<Load> pending = new List<Load>();
        static Scene active;
        static int nextHandle = 1;

        public static event Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        /// <summary>Not Unity: the player tells how each scene is built, as the editor's saved scene would.</summary>
        public static void Register(string name, Action builder) { builders[name] = builder; }

        internal static void Reset()
        {
            loaded.Clear(); pending.Clear(); builders.Clear();
            active = default(Scene); sceneLoaded = null;
        }

        public static Scene GetActiveScene() { return active; }
        public static Scene GetSceneByName(string name) { return loaded.FirstOrDefault(s => s.name == name); }
        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded) throw new ArgumentException("SceneManager.SetActiveScene failed; invalid scene");
            active = scene;
            return true;
        }

        public static AsyncOperation LoadSceneAsync(string name, LoadSceneMode mode)
        {
            if (!builders.ContainsKey(name))
            {
                // This stub logs the message at info level. Unity logs it as an error. Both return
                // null.
                Debug.Log("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings");
                return null;
            }
            var load = new Load { name = name, mode = mode, op = new AsyncOperation() };
            pending.Add(load);
            return load.op;
        }

        public static AsyncOperation UnloadSceneAsync(string name) { return UnloadSceneAsync(GetSceneByName(name)); }
        public static AsyncOperation UnloadSceneAsync(Scene scene)
        {
            // This stub lets the last loaded scene be unloaded, which leaves no active scene.
            // Unity does not allow the last loaded scene to be unloaded.
            if (!scene.isLoaded) throw new ArgumentException("Scene to unload is invalid");
            var load = new Load { unload = scene, op = new AsyncOperation() };
            pending.Add(load);
            return load.op;
        }

        internal static void Tick()
        {
            foreach (Load load in pending.ToList())
            {
                if (load.unload.IsValid()) { Unload(load.unload); load.op.isDone = true; }
                else if (++load.frame < LoadFrames) load.op.progress = 0.9f * load.frame / (LoadFrames - 1);
                else Build(load);
                if (load.op.isDone) pending.Remove(load);
            }
        }

        static void Unload(Scene scene)
        {
            foreach (GameObject go in Engine.Roots().Where(g => g.scene == scene).ToList()) Object.Destroy(go);
            loaded.Remove(scene);
            if (active == scene) active = loaded.FirstOrDefault();
        }

        static void Build(Load load)
        {
            if (load.mode == LoadSceneMode.Single)
                foreach (Scene s in loaded.ToList()) Unload(s);
            var scene = new Scene { handle = nextHandle++, name = load.name };
            loaded.Add(scene);
            if (!active.IsValid()) active = scene;
            Engine.buildingScene = scene;
            try { Engine.Build(builders[load.name]); }
            finally { Engine.buildingScene = null; }
            load.op.progress = 1;
            load.op.isDone = true;
            sceneLoaded?.Invoke(scene, load.mode);
        }
    }
}
