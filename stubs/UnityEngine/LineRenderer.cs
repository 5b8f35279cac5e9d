// Stand-in for Unity's LineRenderer: the points of a line, kept, not drawn.
namespace UnityEngine
{
    public class LineRenderer : Behaviour
    {
        Vector3[] points = new Vector3[0];

        public int positionCount { get { return points.Length; } set { System.Array.Resize(ref points, value); } }
        public void SetPosition(int index, Vector3 position) { points[index] = position; }
    }
}
