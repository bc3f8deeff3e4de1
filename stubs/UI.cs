// Stands in for the Unity engine: the UI components and pointer events that the scripts use.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public Color color;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
        /// <summary>The object under the pointer.</summary>
        public GameObject pointerEnter;
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
