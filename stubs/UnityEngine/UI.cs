// Stands in for Unity's UI, its events and TextMesh Pro: the widgets' values, and clicks as events.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Button : Component
    {
        public UnityEvent onClick = new UnityEvent();
        public Image image;
    }

    public class Image : Component
    {
        public Sprite sprite;
    }

    public class RawImage : Component
    {
        public Texture2D texture;
    }

    public class GridLayoutGroup : Component
    {
        public Vector2 cellSize;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction listeners;

        public void AddListener(UnityAction _call) => listeners += _call;

        public void Invoke() => listeners?.Invoke();
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Component
    {
        public string text = string.Empty;
    }

    public class TMP_InputField : UnityEngine.Component
    {
        public string text = string.Empty;
    }
}
