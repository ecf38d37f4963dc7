// Stand-in for the Unity engine (no engine here): Canvas and the UI components (Graphic, Text, Image, Button, GraphicRaycaster); nothing is drawn.
using System;
using UnityEngine.Events;

namespace UnityEngine
{
    [Flags]
    public enum AdditionalCanvasShaderChannels
    {
        TexCoord1 = 1,
        TexCoord2 = 2,
        TexCoord3 = 4
    }

    public sealed class Canvas : Behaviour
    {
        public bool overrideSorting { get; set; }
        public int sortingOrder { get; set; }
        public AdditionalCanvasShaderChannels additionalShaderChannels { get; set; }
    }
}

namespace UnityEngine.UI
{
    // An enabled Graphic on an active object is hit by EventSystem.RaycastAll.
    public class Graphic : MonoBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
    }

    public class Text : Graphic
    {
        public virtual string text { get; set; } = "";
    }

    public class Image : Graphic
    {
    }

    // A click is onClick.Invoke().
    public class Button : MonoBehaviour
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }

    public class GraphicRaycaster : MonoBehaviour
    {
    }
}
