using UnityEngine;
using UnityEngine.UI;

namespace Games.Lobby
{
    /// <summary>
    /// One row of the task list: the task's text and a tick shown when it is done.
    /// </summary>
    public class TaskInformation : MonoBehaviour
    {
        public Image tick;
        public Text info;

        public void SetData(bool done, string info)
        {
            tick.enabled = done;
            this.info.text = info;
        }
    }
}
