// Stand-in for Unity's UI (UnityEngine.UI: Text, Image, ScrollRect, LayoutGroup, Toggle and its tap), the
// EventSystems namespace that the scripts import, and TextMesh Pro's text components (TMPro).
namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        public float fillAmount = 1;
    }

    public class ScrollRect : Behaviour
    {
        public float verticalNormalizedPosition;
    }

    public class LayoutGroup : Behaviour
    {
    }

    public class Toggle : Behaviour
    {
        public bool isOn = true;
        /// <summary>Told the new value on each flip: what the Inspector wires to the toggle.</summary>
        public System.Action<bool> onValueChanged;

        /// <summary>A tap: flips isOn and tells onValueChanged.</summary>
        public void OnPointerClick()
        {
            isOn = !isOn;
            onValueChanged?.Invoke(isOn);
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text
    {
    }
}
