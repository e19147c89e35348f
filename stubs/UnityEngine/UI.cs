// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.EventSystems) and its art types: plain
// components that keep the values set on them; the start clicks buttons and prints what they show.
// Art is a blank placeholder: a Sprite, Material or Font is an empty object with a name.
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
    public partial class Sprite : Object { }
    public partial class Material : Object { public Color color = Color.white; }
    public partial class Font : Object { }

    public partial class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool interactable = true;
        public bool blocksRaycasts = true;
    }
    public partial class Canvas : Behaviour { }
}

namespace UnityEngine.EventSystems
{
    public partial class UIBehaviour : MonoBehaviour { }

    public class BaseEventData { }
    public partial class PointerEventData : BaseEventData
    {
        public Vector2 position;
        public GameObject pointerPress;
    }
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
    public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }

    public partial class EventSystem : UIBehaviour
    {
        public static EventSystem current { get { return Object.FindObjectOfType<EventSystem>(); } }
        /// <summary>True while the start's pointer is over a UI object (a click on a named UI object).</summary>
        public static bool pointerOverUI;
        public bool IsPointerOverGameObject() { return pointerOverUI; }
    }
}

namespace UnityEngine.UI
{
    public partial class Graphic : EventSystems.UIBehaviour
    {
        public Color color = Color.white;
    }
    public partial class MaskableGraphic : Graphic { }

    public partial class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        public Sprite sprite;
        public float fillAmount = 1f;
        public Type type;
    }

    public partial class Text : MaskableGraphic
    {
        public string text = "";
        public Font font;
        public int fontSize = 14;
    }

    public partial class Selectable : EventSystems.UIBehaviour
    {
        public bool interactable = true;
    }

    public partial class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }
}
