// Stand-in for the Unity engine, not Unity's code: the UI and pointer-event types that the game's
// scripts use. Nothing is drawn; the host calls OnPointerEnter / OnPointerExit itself.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }

    public class Image : Component
    {
        public float fillAmount = 1f;
        public Color color = new Color(1, 1, 1, 1);
        public Sprite sprite;
    }

    public class Button : Component
    {
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerEnterHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }
}
