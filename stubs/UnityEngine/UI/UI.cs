// Stand-in for UnityEngine.UI and the canvas components: the values the scripts set and read, button
// clicks raised by the host, and cross-fades that change the value over time.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
	public partial class Canvas : Behaviour
	{
		public RenderMode renderMode;
		public Camera worldCamera;
		public float planeDistance = 100f, scaleFactor = 1f;
		public int sortingOrder;
		public bool overrideSorting;
	}
	public partial class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
	}
	public partial class CanvasRenderer : Component { public float GetAlpha() { return 1f; } public void SetAlpha(float a) { } }
}

namespace UnityEngine.UI
{
	public abstract partial class UIBehaviour : MonoBehaviour { }

	/// A UI graphic with its colour; CrossFadeAlpha/CrossFadeColor move the colour over time.
	public partial class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public Material material;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public Canvas canvas { get { return GetComponentInParent<Canvas>(); } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; CrossFadeColor(c, duration, ignoreTimeScale, true); }
		public void CrossFadeColor(Color target, float duration, bool ignoreTimeScale, bool useAlpha)
		{
			Color from = color;
			if (!useAlpha) target.a = from.a;
			float start = Time.time;
			if (fade != null) Engine.TweenUpdate -= fade;
			if (duration <= 0) { color = target; return; }
			fade = () =>
			{
				if (destroyed) { Engine.TweenUpdate -= fade; return; }
				float t = Mathf.Clamp01((Time.time - start) / duration);
				color = Color.Lerp(from, target, t);
				if (t >= 1) { Engine.TweenUpdate -= fade; fade = null; }
			};
			Engine.TweenUpdate += fade;
		}
		Action fade;
		public virtual void SetAllDirty() { }
		public virtual void SetVerticesDirty() { }
	}
	public abstract partial class MaskableGraphic : Graphic { public bool maskable = true; }

	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public partial class Text : MaskableGraphic
	{
		public string text = "";
		public int fontSize = 14;
		public Font font;
		public TextAnchor alignment;
		public bool resizeTextForBestFit, supportRichText = true;
		public int resizeTextMaxSize = 40, resizeTextMinSize = 10;
		public FontStyle fontStyle;
		public float lineSpacing = 1f;
		public float preferredHeight { get { return (text.Split('\n').Length) * fontSize * lineSpacing; } }
		public float preferredWidth { get { return text.Split('\n').Max(l => l.Length) * fontSize * 0.5f; } }
	}

	public partial class Image : MaskableGraphic
	{
		public enum Type { Simple, Sliced, Tiled, Filled }
		public enum FillMethod { Horizontal, Vertical, Radial90, Radial180, Radial360 }
		public Sprite sprite;
		public Sprite overrideSprite;
		public Type type;
		public FillMethod fillMethod;
		public float fillAmount = 1f;
		public bool preserveAspect;
		public void SetNativeSize() { }
	}
	public partial class RawImage : MaskableGraphic { public Texture texture; public Rect uvRect = new Rect(0, 0, 1, 1); }

	public partial class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } set { targetGraphic = value; } }
		public bool IsInteractable()
		{
			if (!interactable) return false;
			for (Transform t = transform; t != null; t = t.parent)
			{
				CanvasGroup g = t.GetComponent<CanvasGroup>();
				if (g != null && (!g.interactable || !g.blocksRaycasts)) return false;
				if (g != null && g.ignoreParentGroups) break;
			}
			return true;
		}
		public virtual void Select() { }
	}

	public partial class Button : Selectable
	{
		public partial class ButtonClickedEvent : UnityEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
		/// A click from the host: only an active, interactable button reacts.
		public bool Press()
		{
			if (!isActiveAndEnabled || !IsInteractable()) return false;
			onClick.Invoke();
			return true;
		}
	}

	public partial class Toggle : Selectable
	{
		public partial class ToggleEvent : UnityEvent<bool> { }
		public ToggleEvent onValueChanged = new ToggleEvent();
		bool on;
		public bool isOn { get { return on; } set { if (on != value) { on = value; onValueChanged.Invoke(value); } } }
	}

	public partial class InputField : Selectable
	{
		public enum ContentType { Standard, Autocorrected, IntegerNumber, DecimalNumber, Alphanumeric, Name, EmailAddress, Password, Pin, Custom }
		public partial class SubmitEvent : UnityEvent<string> { }
		public partial class OnChangeEvent : UnityEvent<string> { }
		public SubmitEvent onEndEdit = new SubmitEvent();
		public OnChangeEvent onValueChanged = new OnChangeEvent();
		public ContentType contentType;
		public int characterLimit;
		public Text textComponent;
		public Graphic placeholder;
		string value = "";
		public string text
		{
			get { return value; }
			set
			{
				string v = value ?? "";
				if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
				if (this.value == v) return;
				this.value = v;
				if (textComponent != null) textComponent.text = v;
				onValueChanged.Invoke(v);
			}
		}
		/// Typing from the host: the text changes, then editing ends.
		public void Type(string t) { text = t; onEndEdit.Invoke(text); }
	}

	public partial class Slider : Selectable
	{
		public partial class SliderEvent : UnityEvent<float> { }
		public SliderEvent onValueChanged = new SliderEvent();
		public float minValue, maxValue = 1f;
		public bool wholeNumbers;
		float v;
		public float value { get { return v; } set { float n = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); if (n != v) { v = n; onValueChanged.Invoke(n); } } }
		public float normalizedValue { get { return Mathf.InverseLerp(minValue, maxValue, v); } set { this.value = Mathf.Lerp(minValue, maxValue, value); } }
	}

	public partial class ScrollRect : UIBehaviour
	{
		public RectTransform content, viewport;
		public bool horizontal = true, vertical = true;
		public Vector2 normalizedPosition = new Vector2(0, 1);
		public float verticalNormalizedPosition { get { return normalizedPosition.y; } set { normalizedPosition = new Vector2(normalizedPosition.x, value); } }
		public float horizontalNormalizedPosition { get { return normalizedPosition.x; } set { normalizedPosition = new Vector2(value, normalizedPosition.y); } }
	}

	public partial class CanvasScaler : UIBehaviour
	{
		public enum ScaleMode { ConstantPixelSize, ScaleWithScreenSize, ConstantPhysicalSize }
		public ScaleMode uiScaleMode;
		public Vector2 referenceResolution = new Vector2(800, 600);
		public float matchWidthOrHeight, scaleFactor = 1f;
	}

	public partial class LayoutElement : UIBehaviour { public float minHeight = -1, preferredHeight = -1, minWidth = -1, preferredWidth = -1, flexibleHeight = -1, flexibleWidth = -1; public bool ignoreLayout; }
	public abstract partial class LayoutGroup : UIBehaviour { public RectOffset padding = new RectOffset(); public TextAnchor childAlignment; }
	public partial class HorizontalOrVerticalLayoutGroup : LayoutGroup { public float spacing; public bool childForceExpandWidth = true, childForceExpandHeight = true; }
	public partial class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public partial class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
	public partial class GridLayoutGroup : LayoutGroup { public Vector2 cellSize, spacing; }
	public partial class ContentSizeFitter : UIBehaviour { }
	public partial class Mask : UIBehaviour { public bool showMaskGraphic = true; }
	public partial class Outline : UIBehaviour { public Color effectColor; }
	public static partial class LayoutRebuilder { public static void ForceRebuildLayoutImmediate(RectTransform r) { } public static void MarkLayoutForRebuild(RectTransform r) { } }
}

namespace UnityEngine
{
	public enum FontStyle { Normal, Bold, Italic, BoldAndItalic }
	public partial class RectOffset { public int left, right, top, bottom; }
}
