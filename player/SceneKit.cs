using System;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// Small helpers for the scene builders: the objects and inspector fields the scripts look up or bind.
	public static class Kit
	{
		public static GameObject Object(string name, Transform parent = null, params Type[] components)
		{
			GameObject g = new GameObject(name, components);
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		public static T Add<T>(string name, Transform parent = null) where T : Component { return Object(name, parent).AddComponent<T>(); }

		public static GameObject UI(string name, Transform parent, params Type[] components)
		{
			Type[] all = new Type[components.Length + 1];
			all[0] = typeof(RectTransform);
			components.CopyTo(all, 1);
			return Object(name, parent, all);
		}

		/// A screen-space canvas the size of the screen.
		public static Canvas Canvas(string name)
		{
			GameObject g = UI(name, null, typeof(Canvas), typeof(CanvasScaler));
			((RectTransform)g.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
			return g.GetComponent<Canvas>();
		}

		/// A panel named as the code opens it, with its content groups "Top", "Center" and "Bottom".
		public static T Panel<T>(string name, Canvas canvas, bool contentGroups = true) where T : Component
		{
			GameObject g = UI(name, canvas.transform, typeof(CanvasGroup));
			if (contentGroups)
			{
				UI("Top", g.transform);
				UI("Center", g.transform, typeof(CanvasGroup));
				UI("Bottom", g.transform);
			}
			return g.AddComponent<T>();
		}

		public static Transform Center(Component panel) { return panel.transform.Find("Center") ?? panel.transform; }

		/// A text whose content comes from a language key (TextLocalize), or a plain one.
		public static Text Text(string name, Transform parent, string key = null)
		{
			GameObject g = UI(name, parent);
			Text t = g.AddComponent<Text>();
			if (key != null) g.AddComponent<TextLocalize>().key = key;
			return t;
		}

		public static Button Button(string name, Transform parent, string labelKey = null)
		{
			GameObject g = UI(name, parent, typeof(Image));
			Button b = g.AddComponent<Button>();
			b.targetGraphic = g.GetComponent<Image>();
			if (labelKey != null) Text("Label", g.transform, labelKey);
			return b;
		}

		/// A button whose inspector OnClick opens a panel forward.
		public static void Opener(string name, Transform parent, string panel, string labelKey)
		{
			Button(name, parent, labelKey).onClick.AddPersistentCall(MonoBehaviourSingleton<PanelManager>.Instance, "OpenPanelForward", panel);
		}

		public static Image Image(string name, Transform parent) { return UI(name, parent).AddComponent<Image>(); }
	}
}
