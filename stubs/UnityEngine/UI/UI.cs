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
		public float scaleFactor = 1f;
		/// A screen-space canvas covers the whole screen.
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
		public int sortingOrder;
	}
	public partial class CanvasGroup : Component
	{
		public float alpha = 1f;
		public bool interactable = true, blocksRaycasts = true, ignoreParentGroups;
	}
}

namespace UnityEngine.UI
{
	public abstract partial class UIBehaviour : MonoBehaviour { }

	/// A UI graphic with its colour; CrossFadeAlpha/CrossFadeColor move the colour over time.
	public partial class Graphic : UIBehaviour
	{
		public Color color = Color.white;
		public bool raycastTarget = true;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
		public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale) { Color c = color; c.a = alpha; CrossFadeColor(c, duration, ignoreTimeScale, true); }
		/// <summary>
		/// The fade changes Graphic.color itself and ignores ignoreTimeScale, whereas Unity tweens
		/// the CanvasRenderer's colour and leaves color unchanged.
		/// </summary>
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
	}
	public partial class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public partial class Image : Graphic
	{
		public Sprite overrideSprite;
		public float fillAmount = 1f;
	}
	public partial class RawImage : Graphic { public Texture texture; }

	public partial class Selectable : UIBehaviour
	{
		public bool interactable = true;
		public Graphic targetGraphic;
		public Image image { get { return targetGraphic as Image ?? GetComponent<Image>(); } }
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

	public partial class InputField : Selectable
	{
		public int characterLimit;
		public Text textComponent;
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
			}
		}
		/// Typing from the host: the text changes.
		public void Type(string t) { text = t; }
	}

	public partial class Slider : Selectable
	{
		public float minValue, maxValue = 1f;
		public bool wholeNumbers;
		float v;
		public float value { get { return v; } set { v = Mathf.Clamp(wholeNumbers ? Mathf.Round(value) : value, minValue, maxValue); } }
	}

	public partial class ScrollRect : UIBehaviour
	{
		public RectTransform content;
		public Vector2 normalizedPosition = new Vector2(0, 1);
	}

	public partial class CanvasScaler : UIBehaviour
	{
		public float dynamicPixelsPerUnit = 1f;
	}

	public partial class VerticalLayoutGroup : UIBehaviour { }
}

