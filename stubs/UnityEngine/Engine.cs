// Stand-in for the Unity player loop: runs frames of 1/60 s (Start, Update, coroutines, Invokes, tweens,
// scene loads, then the Destroys of the frame), calls the lifecycle methods by name, clones trees for
// Instantiate, and resets everything for tests. Not part of Unity's API: the player and tests drive it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        internal class Pending
        {
            public MonoBehaviour owner; public string method; public float time;
            public Pending(MonoBehaviour owner, string method, float time) { this.owner = owner; this.method = method; this.time = time; }
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<Pending> invokes = new List<Pending>();
        static readonly List<Object> toDestroy = new List<Object>();
        static List<Component> loading;
        internal static int assetDepth;
        internal static Scene? buildingScene;

        /// <summary>Every line printed by the game and the stand-ins, for tests to read.</summary>
        public static readonly List<string> output = new List<string>();
        /// <summary>Errors thrown inside the game's callbacks: logged, and the frame goes on, as in Unity.</summary>
        public static readonly List<Exception> errors = new List<Exception>();
        /// <summary>Per-frame work of the tween libraries (scaled and unscaled frame time), run after coroutines
        /// and Invokes. A library subscribes once and drops the tweens of destroyed objects.</summary>
        public static event Action<float, float> Tick;

        internal static Scene CurrentScene { get { return buildingScene ?? SceneManager.GetActiveScene(); } }

        public static void Print(string line)
        {
            output.Add(line);
            Console.WriteLine(line);
        }

        public static void Report(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            errors.Add(e);
            Print(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
        }

        /// <summary>Destroys every object (their OnDisable runs) and clears all engine state.</summary>
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList()) Destroy(go);
            DestroyPending();
            objects.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear();
            loading = null; assetDepth = 0; buildingScene = null;
            output.Clear(); errors.Clear();
            Time.Reset(); Input.Reset(); Resources.assets.Clear(); Random.InitState(Environment.TickCount);
            SceneManager.Reset();
        }

        /// <summary>Builds objects as a scene is built: Awake and OnEnable wait until the build ends.</summary>
        public static void Build(Action builder)
        {
            var outer = loading;
            loading = new List<Component>();
            try { builder(); }
            finally
            {
                var built = loading;
                loading = outer;
                foreach (Component c in built) Added(c);
            }
        }

        /// <summary>Makes a prefab: objects that live outside every scene until Instantiate copies them.</summary>
        public static GameObject Asset(Func<GameObject> builder)
        {
            assetDepth++;
            try { return builder(); }
            finally { assetDepth--; }
        }

        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            for (int i = 0; i < frames; i++) Step();
        }

        public static void Step()
        {
            // Every frame advances time by exactly 1/60 s; in Unity, deltaTime follows the real
            // frame rate and changes from frame to frame.
            Time.Advance(FrameTime);
            foreach (Behaviour b in behaviours.ToList())
                if (!b.started && b.awoken && b.isActiveAndEnabled && !b.destroyed)
                {
                    b.started = true;
                    Call(b, "Start");
                }
            foreach (Behaviour b in behaviours.ToList())
                if (b.started && b.isActiveAndEnabled && !b.destroyed) Call(b, "Update");
            foreach (Coroutine c in coroutines.ToList()) c.Resume();
            coroutines.RemoveAll(c => c.done);
            foreach (Pending p in invokes.Where(p => p.time <= Time.time).ToList())
            {
                invokes.Remove(p);
                if (!p.owner.destroyed) Call(p.owner, p.method);
            }
            try { Tick?.Invoke(Time.deltaTime, Time.unscaledDeltaTime); } catch (Exception e) { Report(e); }
            try { SceneManager.Tick(); } catch (Exception e) { Report(e); }
            Input.EndFrame();
            DestroyPending();
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        /// <summary>The most derived parameterless method of that name, private or public.</summary>
        internal static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                found = t.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
            return methods[(type, name)] = found;
        }

        internal static void Call(Component c, string name)
        {
            MethodInfo m = Find(c.GetType(), name);
            if (m == null) return;
            try
            {
                object result = m.Invoke(c, null);
                if (result is IEnumerator routine && c is MonoBehaviour mb) StartCoroutine(mb, routine);
            }
            catch (Exception e) { Report(e); }
        }

        internal static void Added(Component c)
        {
            if (c.gameObject.isAsset) return;
            if (loading != null) { loading.Add(c); return; }
            if (c is Behaviour b)
            {
                if (!behaviours.Contains(b)) behaviours.Add(b);
                if (c.gameObject.activeInHierarchy) Wake(b);
            }
        }

        static void Wake(Behaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Call(b, "Awake");
            if (b.enabled && b.gameObject.activeInHierarchy && !b.destroyed) Call(b, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go, bool active)
        {
            foreach (Behaviour b in go.components.OfType<Behaviour>().ToList())
            {
                if (active && !b.awoken) { if (behaviours.Contains(b)) Wake(b); }
                else if (b.awoken && b.enabled) Call(b, active ? "OnEnable" : "OnDisable");
            }
        }

        /// <summary>The object and all below it, parents first.</summary>
        public static List<GameObject> Tree(GameObject root)
        {
            var list = new List<GameObject> { root };
            for (int i = 0; i < list.Count; i++)
                foreach (Transform t in list[i].transform.children) list.Add(t.gameObject);
            return list;
        }

        /// <summary>The live root objects, in the order they were made.</summary>
        public static IEnumerable<GameObject> Roots()
        {
            return objects.Where(g => !g.destroyed && g.transform.parent == null);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var c = new Coroutine(owner, routine);
            coroutines.Add(c);
            c.Resume();
            return c;
        }

        internal static void Destroy(Object obj)
        {
            if (!ReferenceEquals(obj, null) && !toDestroy.Contains(obj)) toDestroy.Add(obj);
        }

        static void DestroyPending()
        {
            while (toDestroy.Count > 0)
            {
                Object obj = toDestroy[0];
                toDestroy.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    List<GameObject> tree = Tree(go);
                    // Only OnDisable runs before the objects are marked destroyed, here and in the
                    // single-component branch below; Unity then also calls OnDestroy on each
                    // destroyed behaviour that had woken, and this stub never calls OnDestroy.
                    foreach (GameObject g in tree.Where(g => g.activeInHierarchy))
                        foreach (Behaviour b in g.components.OfType<Behaviour>().Where(b => b.awoken && b.enabled).ToList()) Call(b, "OnDisable");
                    foreach (GameObject g in tree)
                    {
                        foreach (Component c in g.components) { c.destroyed = true; if (c is Behaviour b) behaviours.Remove(b); }
                        g.destroyed = true;
                        objects.Remove(g);
                    }
                    if (go.transform.parent != null) go.transform.parent.children.Remove(go.transform);
                }
                else if (obj is Component c)
                {
                    if (c is Behaviour b && b.awoken && b.enabled && c.gameObject.activeInHierarchy) Call(b, "OnDisable");
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                    if (c is Behaviour b2) behaviours.Remove(b2);
                }
                else obj.destroyed = true;
            }
        }

        /// <summary>Instantiate: copies the tree of the original with its components. References into the
        /// copied tree point at the copies; the new objects wake as if just made.</summary>
        internal static Object Clone(Object original, Transform parent)
        {
            GameObject source = original is Component oc ? oc.gameObject : (GameObject)original;
            var map = new Dictionary<object, object>();
            var made = new List<Component>();
            var outer = loading;
            loading = made;
            try
            {
                GameObject copy = CopyTree(source, map);
                copy.name = source.name + "(Clone)";
                if (parent != null) copy.transform.SetParent(parent, false);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component from) Serializer.CopyFields(from, (Component)pair.Value, map);
            }
            finally { loading = outer; }
            foreach (Component c in made) Added(c);
            return (Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Dictionary<object, object> map)
        {
            var copy = new GameObject(source.name, source.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            map[source] = copy;
            map[source.transform] = copy.transform;
            copy.tag = source.tag;
            copy.SetActive(source.activeSelf);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.localEulerAngles = source.transform.localEulerAngles;
            foreach (Component c in source.components.Where(c => !(c is Transform)))
                map[c] = copy.AddComponent(c.GetType());
            foreach (Transform child in source.transform.children)
                CopyTree(child.gameObject, map).transform.SetParent(copy.transform, false);
            return copy;
        }
    }

    /// <summary>What Unity's serializer does to a component's fields.</summary>
    static class Serializer
    {
        static IEnumerable<FieldInfo> Serialized(Type t)
        {
            // Only public instance fields count; Unity also serializes private fields marked
            // [SerializeField], so in a clone made here those keep their field initializers
            // instead of the original's values.
            return t.GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)));
        }

        static bool Fillable(Type t)
        {
            return t == typeof(string) || t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
                || (t.IsClass && !typeof(Object).IsAssignableFrom(t) && t.IsDefined(typeof(SerializableAttribute), false));
        }

        /// <summary>No public List, array, string or [Serializable] class field is left null.</summary>
        internal static void FillNulls(Component c)
        {
            foreach (FieldInfo f in Serialized(c.GetType()))
                if (f.GetValue(c) == null && Fillable(f.FieldType))
                    f.SetValue(c, f.FieldType == typeof(string) ? "" : f.FieldType.IsArray ? Array.CreateInstance(f.FieldType.GetElementType(), 0) : Activator.CreateInstance(f.FieldType));
        }

        internal static void CopyFields(Component from, Component to, Dictionary<object, object> map)
        {
            foreach (FieldInfo f in Serialized(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), map));
            if (from is Behaviour b) ((Behaviour)to).enabled = b.enabled;
        }

        static object Copy(object value, Dictionary<object, object> map)
        {
            if (value == null) return null;
            if (value is Object) return map.TryGetValue(value, out object mapped) ? mapped : value;
            Type t = value.GetType();
            if (value is IList list && (t.IsArray || t.IsGenericType))
            {
                IList copy = t.IsArray ? Array.CreateInstance(t.GetElementType(), list.Count) : (IList)Activator.CreateInstance(t);
                for (int i = 0; i < list.Count; i++)
                {
                    if (t.IsArray) copy[i] = Copy(list[i], map); else copy.Add(Copy(list[i], map));
                }
                return copy;
            }
            if (t.IsClass && t != typeof(string) && t.IsDefined(typeof(SerializableAttribute), false))
            {
                object copy = Activator.CreateInstance(t);
                foreach (FieldInfo f in Serialized(t)) f.SetValue(copy, Copy(f.GetValue(value), map));
                return copy;
            }
            // Any other value, such as a Dictionary or an instance of a class without
            // [Serializable], is shared by reference between original and clone; Unity does not
            // serialize those, so its clone keeps whatever its own field initializer made.
            return value;
        }
    }
}
