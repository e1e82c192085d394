// Stands in for UnityEngine.UI and UnityEngine.EventSystems: the UI components hold their values
// (Text.text, Image.sprite/fillAmount, Button.onClick, InputField...); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
	public partial class UIBehaviour : MonoBehaviour
	{
		public virtual bool IsActive() { return isActiveAndEnabled; }
	}

	public partial class BaseEventData { }
	public partial class PointerEventData : BaseEventData
	{
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public GameObject pointerPress { get; set; }
		public int pointerId { get; set; }
	}

	public interface IEventSystemHandler { }
	public interface IPointerDownHandler : IEventSystemHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler : IEventSystemHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
	public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }

	public enum EventTriggerType { PointerEnter, PointerExit, PointerDown, PointerUp, PointerClick, Drag, Drop, Scroll, UpdateSelected, Select, Deselect, Move, InitializePotentialDrag, BeginDrag, EndDrag, Submit, Cancel }

	public partial class EventTrigger : MonoBehaviour
	{
		public partial class TriggerEvent : UnityEvent<BaseEventData> { }
		public partial class Entry
		{
			public EventTriggerType eventID = EventTriggerType.PointerClick;
			public TriggerEvent callback = new TriggerEvent();
		}
		public List<Entry> triggers = new List<Entry>();

		/// <summary>What the input system does: runs the entries of that event type.</summary>
		public void Raise(EventTriggerType type, BaseEventData data)
		{
			foreach (Entry e in triggers.ToArray()) if (e.eventID == type) e.callback.Invoke(data);
		}
	}

	public partial class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; set; }
		/// <summary>
		/// Only stores the object in this stub. Unity's EventSystem also sends deselect and select
		/// events to the old and new objects.
		/// </summary>
		public void SetSelectedGameObject(GameObject selected) { currentSelectedGameObject = selected; }
	}
}

namespace UnityEngine.UI
{
	public partial class Graphic : UIBehaviour
	{
		public Color color { get; set; } = Color.white;
		public Material material { get; set; }
		public bool raycastTarget { get; set; } = true;
		public RectTransform rectTransform { get { return (RectTransform)transform; } }
		/// <summary>
		/// Sets the alpha on color at once and ignores the duration. Unity leaves color as it is
		/// and fades the canvas renderer's colour over the given time.
		/// </summary>
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { color = new Color(color.r, color.g, color.b, alpha); }
		public void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha) { color = useAlpha ? targetColor : new Color(targetColor.r, targetColor.g, targetColor.b, color.a); }
		public virtual void SetAllDirty() { }
		public virtual void SetVerticesDirty() { }
	}

	public partial class MaskableGraphic : Graphic { }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public partial class Text : MaskableGraphic
	{
		public virtual string text { get; set; } = string.Empty;
		public int fontSize { get; set; } = 14;
		public Font font { get; set; }
		public bool supportRichText { get; set; } = true;
		public TextAnchor alignment { get; set; }
		/// <summary>
		/// A rough guess from the number of characters times half the font size, which grows with
		/// string length. Unity measures the actual glyphs of the font.
		/// </summary>
		public float preferredWidth { get { return text.Length * fontSize * 0.5f; } }
		public float preferredHeight { get { return fontSize * 1.2f; } }
	}

	public partial class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public enum Origin360 { Bottom, Right, Top, Left }
		public int fillOrigin { get; set; }
		public Sprite sprite { get; set; }
		/// <summary>
		/// Reading or writing the override reads or writes sprite itself here. In Unity, setting
		/// overrideSprite leaves sprite unchanged and is only shown in its place.
		/// </summary>
		public Sprite overrideSprite { get { return sprite; } set { sprite = value; } }
		public float fillAmount { get; set; } = 1f;
		public Type type { get; set; }
		public FillMethod fillMethod { get; set; }
		public bool preserveAspect { get; set; }
		public void SetNativeSize() { }
	}

	public partial class RawImage : MaskableGraphic
	{
		public Texture texture { get; set; }
	}

	public partial class Selectable : UIBehaviour
	{
		public bool interactable { get; set; } = true;
		public Graphic targetGraphic { get; set; }
		/// <summary>
		/// Gets the Image component of the object and ignores any value set. In Unity, image reads
		/// and writes targetGraphic.
		/// </summary>
		public Image image { get { return GetComponent<Image>(); } set { } }
		public virtual void Select() { }
	}

	public partial class Button : Selectable
	{
		public partial class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
	}

	public partial class Toggle : Selectable
	{
		public partial class ToggleEvent : UnityEvent<bool> { }
		bool isOn_;
		public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
		public bool isOn { get { return isOn_; } set { if (isOn_ != value) { isOn_ = value; onValueChanged.Invoke(value); } } }
	}

	public partial class Slider : Selectable
	{
		public partial class SliderEvent : UnityEvent<float> { }
		float value_;
		public SliderEvent onValueChanged { get; set; } = new SliderEvent();
		public float minValue { get; set; }
		public float maxValue { get; set; } = 1f;
		public float value { get { return value_; } set { float v = Mathf.Clamp(value, minValue, maxValue); if (v != value_) { value_ = v; onValueChanged.Invoke(v); } } }
	}

	public partial class InputField : Selectable
	{
		public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
		public enum LineType { SingleLine, MultiLineSubmit, MultiLineNewline }
		public partial class SubmitEvent : UnityEvent<string> { }
		public partial class OnChangeEvent : UnityEvent<string> { }
		string text_ = string.Empty;
		public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
		public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
		public int characterLimit { get; set; }
		public ContentType contentType { get; set; }
		public LineType lineType { get; set; }
		public Text textComponent { get; set; }
		public Graphic placeholder { get; set; }
		public bool isFocused { get; set; }
		/// <summary>
		/// characterLimit and contentType are not applied here, so any length or text is stored.
		/// Unity's InputField cuts text to a positive characterLimit and validates it by content
		/// type.
		/// </summary>
		public string text { get { return text_; } set { string v = value ?? string.Empty; if (v != text_) { text_ = v; if (textComponent != null) textComponent.text = v; onValueChanged.Invoke(v); } } }
		public void ActivateInputField() { isFocused = true; }
		public void DeactivateInputField() { isFocused = false; }
	}

	public partial class ScrollRect : UIBehaviour
	{
		public partial class ScrollRectEvent : UnityEvent<Vector2> { }
		public RectTransform content { get; set; }
		public RectTransform viewport { get; set; }
		public bool horizontal { get; set; } = true;
		public bool vertical { get; set; } = true;
		public Vector2 velocity { get; set; }
		/// <summary>
		/// Stored apart from the horizontal and vertical positions below. In Unity,
		/// normalizedPosition reads and writes the pair of them.
		/// </summary>
		public Vector2 normalizedPosition { get; set; }
		public float horizontalNormalizedPosition { get; set; }
		public float verticalNormalizedPosition { get; set; }
		public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
		public void StopMovement() { velocity = Vector2.zero; }
	}

	public abstract partial class LayoutGroup : UIBehaviour
	{
		public RectOffset padding { get; set; } = new RectOffset();
	}
	public partial class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing { get; set; } }
	public partial class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public partial class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public partial class GridLayoutGroup : LayoutGroup
	{
		public Vector2 cellSize { get; set; } = new Vector2(100, 100);
		public Vector2 spacing { get; set; }
	}
	public partial class ContentSizeFitter : UIBehaviour { }
	public partial class LayoutElement : UIBehaviour
	{
		public float preferredWidth { get; set; }
		public float preferredHeight { get; set; }
		public bool ignoreLayout { get; set; }
	}
	public partial class Mask : UIBehaviour { }
	public partial class Outline : UIBehaviour { public Color effectColor { get; set; } }
	public partial class Shadow : UIBehaviour { public Color effectColor { get; set; } }
	public static partial class LayoutRebuilder
	{
		public static void ForceRebuildLayoutImmediate(RectTransform layoutRoot) { }
		public static void MarkLayoutForRebuild(RectTransform rect) { }
	}
}

namespace UnityEngine
{
	public partial class RectOffset
	{
		public int left, right, top, bottom;
	}

	public partial class Canvas : Behaviour
	{
		public int sortingOrder { get; set; }
		public bool overrideSorting { get; set; }
		public static void ForceUpdateCanvases() { }
	}

	public partial class CanvasGroup : Behaviour
	{
		public float alpha { get; set; } = 1f;
		public bool interactable { get; set; } = true;
		public bool blocksRaycasts { get; set; } = true;
	}
}
