// Stand-in for Unity: UnityEngine.EventSystems (EventSystem, pointer events and handler interfaces).
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class PointerEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public GameObject pointerPress { get; set; }
    }
    public struct RaycastResult { public GameObject gameObject { get; set; } }

    public class EventSystem : UIBehaviour
    {
        static EventSystem currentField;
        GameObject selected;
        public static EventSystem current { get => currentField ? currentField : null; set => currentField = value; }
        internal override void EngineEnable() { if (!currentField) currentField = this; }
        public GameObject currentSelectedGameObject => selected ? selected : null;
        public void SetSelectedGameObject(GameObject selected) => this.selected = selected;
        public bool IsPointerOverGameObject()
        {
            var t = Input.target;
            return t && t.activeInHierarchy && t.GetComponents<UI.Graphic>().Length > 0;
        }
    }
}
