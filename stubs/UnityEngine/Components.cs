// Stand-in for Unity's built-in components: Camera (screen points map 1:1 to world x/y), Physics.Raycast
// over box colliders, Animator parameters, CanvasGroup, TextMesh, and an AudioSource that prints what it plays.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        /// <summary>The first active camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Engine.objects.Where(g => g.tag == "MainCamera" && g.activeInHierarchy).Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }
        public Ray ScreenPointToRay(Vector3 pos) { return new Ray(new Vector3(pos.x, pos.y, transform.position.z), new Vector3(0, 0, 1)); }
        public Vector3 ScreenToWorldPoint(Vector3 pos) { return new Vector3(pos.x, pos.y, pos.z); }
    }

    public class Collider : Behaviour
    {
    }

    /// <summary>A box around its object's world position; x/y decide a hit.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public static class Physics
    {
        /// <summary>Hits the active box whose x/y hold the ray's, within maxDistance along z, the nearest first.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
        {
            hit = default(RaycastHit);
            BoxCollider best = null;
            foreach (GameObject go in Engine.objects.Where(g => g.activeInHierarchy))
                foreach (BoxCollider box in go.GetComponents<BoxCollider>().Where(b => b.enabled))
                {
                    Vector3 p = box.transform.position;
                    float d = p.z - ray.origin.z;
                    if (Mathf.Abs(ray.origin.x - p.x) <= box.size.x / 2 && Mathf.Abs(ray.origin.y - p.y) <= box.size.y / 2
                        && d >= 0 && d <= maxDistance && (best == null || p.z < best.transform.position.z))
                        best = box;
                }
            hit.collider = best;
            return best != null;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
    }

    public class TextMesh : Component
    {
        public string text = "";
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public void Play() { Engine.Print("AudioSource " + name + " plays " + (clip == null ? "nothing" : clip.name) + (mute ? " (muted)" : "")); }
    }
}
