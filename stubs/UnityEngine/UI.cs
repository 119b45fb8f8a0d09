// Stand-in for Unity's UnityEngine.UI controls.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public struct ColorBlock
    {
        public Color disabledColor;
        public Color highlightedColor;
        public Color pressedColor;
    }

    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
        /// <summary>
        /// All-zero here; Unity starts with ColorBlock.defaultColorBlock.
        /// </summary>
        public ColorBlock colors;
    }

    public class Toggle : Selectable
    {
    }

    public class Button : Selectable
    {
    }
}
