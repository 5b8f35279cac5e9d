using UnityEngine;

namespace Games.WordGame
{
    /// <summary>
    /// The line over the swiped letters: a point on each letter joined and a loose end that follows
    /// the pointer. lineHitCount counts the letters joined.
    /// </summary>
    public class UILineDrawScript : MonoBehaviour
    {
        public static UILineDrawScript instance;
        public LineRenderer line;
        public int lineHitCount;

        private void Awake()
        {
            instance = this;
        }

        public void StartPointLine(Vector3 position)
        {
            lineHitCount = 0;
            EnterPointLine(position);
        }

        public void DragPointLine(Vector3 position)
        {
            line.SetPosition(lineHitCount, position);
        }

        public void EnterPointLine(Vector3 position)
        {
            line.positionCount = lineHitCount + 2;
            line.SetPosition(lineHitCount, position);
            lineHitCount++;
            line.SetPosition(lineHitCount, position);
        }

        public void ResetLine()
        {
            lineHitCount = 0;
            line.positionCount = 0;
        }
    }
}
