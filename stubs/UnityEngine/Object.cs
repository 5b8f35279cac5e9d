// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour, MonoBehaviour):
// named objects in trees, components found by type, the lifecycle called by name as Unity does,
// Instantiate that clones a tree and Destroy at frame end. Not Unity: only what the game calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object
    {
        string _name = "";
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = ReferenceEquals(a, null) || a.destroyed;
            bool bNull = ReferenceEquals(b, null) || b.destroyed;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
        public override int GetHashCode() { return base.GetHashCode(); }
        /// <summary>
        /// Gives only the name; Unity's ToString adds the type in parentheses, as in "Player
        /// (UnityEngine.GameObject)", so Debug.Log of an object prints less here.
        /// </summary>
        public override string ToString() { return name; }

        public static T Instantiate<T>(T original) where T : Object { return (T)Engine.Clone(original, null); }
        public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Engine.Clone(original, parent); }
        public static Object Instantiate(Object original) { return Engine.Clone(original, null); }
        public static void Destroy(Object obj) { Engine.Destroy(obj); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool isAsset;
        internal Scene ownScene;
        bool _active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            isAsset = Engine.assetDepth > 0;
            transform = (Transform)Activator.CreateInstance(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            transform.gameObject = this;
            this.components.Add(transform);
            if (!isAsset)
            {
                ownScene = Engine.CurrentScene;
                Engine.objects.Add(this);
            }
            foreach (Type t in components)
                if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf { get { return _active; } }
        public bool activeInHierarchy
        {
            get { return _active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Scene scene { get { return transform.root.gameObject.ownScene; } }

        public void SetActive(bool value)
        {
            if (_active == value) return;
            List<GameObject> tree = Engine.Tree(this);
            bool[] before = tree.Select(g => g.activeInHierarchy).ToArray();
            _active = value;
            for (int i = 0; i < tree.Count; i++)
                if (before[i] != tree[i].activeInHierarchy) Engine.ActiveChanged(tree[i], !before[i]);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            components.Add(c);
            Serializer.FillNulls(c);
            Engine.Added(c);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c)); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public Component GetComponentInChildren(Type type)
        {
            // Engine.Tree lists the objects level by level, so this search is breadth-first; Unity
            // searches depth-first, so when several branches hold a match the two can return
            // different components.
            return Engine.Tree(this).Where(g => g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c != null);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponentInChildren(Type type) { return gameObject.GetComponentInChildren(type); }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        internal bool awoken, started;

        public bool enabled
        {
            get { return _enabled; }
            set
            {
                if (_enabled == value) return;
                _enabled = value;
                if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable");
            }
        }
        public bool isActiveAndEnabled { get { return _enabled && gameObject.activeInHierarchy; } }
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public Coroutine StartCoroutine(string methodName)
        {
            MethodInfo m = Engine.Find(GetType(), methodName);
            return StartCoroutine((IEnumerator)m.Invoke(this, null));
        }
        public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
        public void Invoke(string methodName, float time) { Engine.invokes.Add(new Engine.Pending(this, methodName, Time.time + time)); }
    }
}
