// Stand-in for LoopScrollRect's LoopVerticalScrollRect (UnityEngine.UI): a vertical scroll list. Its
// cells here are plain objects that the game makes, so a refresh has nothing to rebind.
namespace UnityEngine.UI
{
    public class LoopVerticalScrollRect : ScrollRect
    {
        public void RefreshCells()
        {
        }
    }
}
