// Stand-in for Unity: UnityEngine.UI (Text, Image, Button, Toggle, ToggleGroup, InputField, Slider, Dropdown, LoopScrollRect, GraphicRaycaster) and Canvas.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    public sealed class Canvas : Behaviour { }
    public sealed class CanvasGroup : Behaviour { public float alpha { get; set; } = 1f; }
}

namespace UnityEngine.UI
{
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public virtual Material material { get; set; }
    }

    public class Text : Graphic
    {
        string textField = "";
        public virtual string text { get => textField; set => textField = value ?? ""; }
        public int fontSize { get; set; } = 14;
    }

    public class Image : Graphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        float fill = 1f;
        public Sprite sprite { get; set; }
        public Type type { get; set; }
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
        /// <summary>
        /// Size is taken from the whole texture here, while Unity sizes from the sprite's own rect
        /// and pixels-per-unit, so packed or atlased sprites differ.
        /// </summary>
        public void SetNativeSize() { if (sprite != null) ((RectTransform)transform).sizeDelta = new Vector2(sprite.texture.width, sprite.texture.height); }
    }

    public class Selectable : UIBehaviour
    {
        public bool interactable { get; set; } = true;
        public Image image { get => GetComponent<Image>(); }
        public virtual void Select() { if (EventSystem.current) EventSystem.current.SetSelectedGameObject(gameObject); }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && interactable) onClick.Invoke(); }
    }

    public class Toggle : Selectable, IPointerClickHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        bool on;
        ToggleGroup groupField;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public ToggleGroup group
        {
            get => groupField;
            set { groupField?.toggles.Remove(this); groupField = value; if (value != null) { value.Register(this); if (on && IsActive()) value.NotifyToggleOn(this); } }
        }
        public bool isOn { get => on; set => Set(value, true); }
        internal void Set(bool value, bool send)
        {
            if (on == value) return;
            on = value;
            if (groupField != null && groupField.isActiveAndEnabled && IsActive() && (on || (!groupField.AnyTogglesOn() && !groupField.allowSwitchOff)))
            {
                on = true;
                groupField.NotifyToggleOn(this, send);
            }
            if (send && on == value) onValueChanged.Invoke(on);
        }
        internal override void EngineEnable() { if (groupField != null) { groupField.Register(this); if (on) groupField.NotifyToggleOn(this); } }
        public virtual void OnPointerClick(PointerEventData eventData) { if (IsActive() && interactable) isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        internal void Register(Toggle t) { if (!toggles.Contains(t)) toggles.Add(t); }
        public void NotifyToggleOn(Toggle toggle, bool sendCallback = true)
        {
            foreach (var t in toggles.ToArray()) if (t != toggle && t.group == this) t.Set(false, sendCallback);
        }
        public bool AnyTogglesOn() => toggles.Any(t => t && t.isOn && t.group == this);
    }

    public class InputField : Selectable
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        string textField = "";
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public string text
        {
            get => textField;
            set { var v = value ?? ""; if (v == textField) return; textField = v; onValueChanged.Invoke(v); }
        }
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float val;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get; set; }
        public float maxValue { get; set; } = 1f;
        public float value
        {
            get => val;
            set { var v = Mathf.Clamp(value, minValue, maxValue); if (v == val) return; val = v; onValueChanged.Invoke(v); }
        }
    }

    public class Dropdown : Selectable
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }
        public class OptionData { public string text { get; set; } }
        int val;
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public int value
        {
            get => val;
            set { var v = options.Count == 0 ? value : Mathf.Clamp(value, 0, options.Count - 1); if (v == val) return; val = v; onValueChanged.Invoke(v); }
        }
    }

    public class Outline : UIBehaviour { }

    // 循环列表: 每个下标一行, 行由场景表给的行预制体生成, 挂在自身下; 刷新时按插件的做法发 ScrollCellIndex(下标) 给行
    public class LoopScrollRect : UIBehaviour
    {
        public GameObject prefab;
        public int totalCount { get; set; }
        readonly List<GameObject> cells = new List<GameObject>();
        public void RefillCells(int offset = 0)
        {
            while (cells.Count > totalCount) { Destroy(cells[cells.Count - 1]); cells.RemoveAt(cells.Count - 1); }
            while (cells.Count < totalCount) cells.Add(Instantiate(prefab, transform));
            for (int i = 0; i < cells.Count; i++)
                foreach (var c in cells[i].GetComponents<MonoBehaviour>()) Loop.Send(c, "ScrollCellIndex", i);
        }
        public void RefillCellsFromEnd(int offset = 0) => RefillCells(offset);
    }

    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>
        /// Only the object in Input.target can be hit here, and only if it lies under this
        /// raycaster and has a Graphic, unlike Unity, which tests the pointer position against the
        /// raycast-target graphics on its canvas.
        /// </summary>
        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var t = Input.target;
            if (t && t.activeInHierarchy && t.transform.IsChildOf(transform) && t.GetComponents<Graphic>().Length > 0)
                resultAppendList.Add(new RaycastResult { gameObject = t });
        }
    }
}
