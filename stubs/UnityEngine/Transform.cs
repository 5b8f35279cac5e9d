// Stand-in for Unity's Transform and RectTransform: a node in the object tree. World position is the
// parent's world position plus localPosition (no rotation or scale in between), so exact values survive.
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Vector3 localEulerAngles;

        public Vector3 position
        {
            get { return _parent == null ? localPosition : _parent.position + localPosition; }
            set { localPosition = _parent == null ? value : value - _parent.position; }
        }
        public Vector3 eulerAngles
        {
            get { return _parent == null ? localEulerAngles : _parent.eulerAngles + localEulerAngles; }
            set { localEulerAngles = _parent == null ? value : value - _parent.eulerAngles; }
        }

        public Transform parent { get { return _parent; } set { SetParent(value, true); } }
        public Transform root { get { return _parent == null ? this : _parent.root; } }
        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            Scene was = gameObject.scene;
            if (_parent != null) _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null) newParent.children.Add(this);
            else gameObject.ownScene = was;
            if (worldPositionStays) position = world;
        }

        /// <summary>Finds a child by a path of names, one level a name, inactive children included.</summary>
        public Transform Find(string path)
        {
            Transform t = this;
            foreach (string part in path.Split('/'))
            {
                t = t.children.Find(c => c.name == part && !c.destroyed && !c.gameObject.destroyed);
                if (t == null) return null;
            }
            return t;
        }

        public IEnumerator GetEnumerator() { return new List<Transform>(children).GetEnumerator(); }
    }

    public class RectTransform : Transform
    {
    }
}
