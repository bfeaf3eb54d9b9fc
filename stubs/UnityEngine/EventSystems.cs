// Stand-in for Unity: UnityEngine.EventSystems (EventSystem, pointer events, handler interfaces, EventTrigger).
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }

    public class UIBehaviour : MonoBehaviour
    {
        public virtual bool IsActive() => isActiveAndEnabled;
    }

    public class BaseEventData { }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) { }
        public Vector2 position { get; set; }
        public Vector2 pressPosition { get; set; }
        public GameObject pointerPress { get; set; }
    }
    public enum EventTriggerType { PointerDown = 2 }
    // 按下时调用登记的 PointerDown 回调
    public class EventTrigger : MonoBehaviour, IPointerDownHandler
    {
        public class TriggerEvent : UnityEvent<BaseEventData> { }
        public class Entry { public EventTriggerType eventID; public TriggerEvent callback = new TriggerEvent(); }
        public List<Entry> triggers = new List<Entry>();
        public virtual void OnPointerDown(PointerEventData eventData) { foreach (var e in triggers) if (e.eventID == EventTriggerType.PointerDown) e.callback.Invoke(eventData); }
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
        /// <summary>
        /// Returns true when Input.target is active and has any Graphic component, with no raycast.
        /// Unity instead asks the current input module whether the pointer is over an object hit by
        /// the UI raycasters.
        /// </summary>
        public bool IsPointerOverGameObject()
        {
            var t = Input.target;
            return t && t.activeInHierarchy && t.GetComponents<UI.Graphic>().Length > 0;
        }
    }
}
