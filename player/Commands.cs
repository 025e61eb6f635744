/*
 * Runs the player's text commands: each method marked [Command] takes the session and the rest of
 * the command line, and acts on the running scene. Find resolves names and paths to scene objects,
 * and PathOf formats the paths that appear in the output. The input commands (click, type, tap,
 * key, pause, resume, gui, guitype) then call s.Frames(1), so the game reacts before the next
 * command runs. The screen, inspect and menu commands print state or call methods directly and do
 * not advance frames.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The player's commands: what a user does on the phone, and the editor's part.
	public static class Commands
	{
		/// <summary>
		/// Builds the path by recursing up to the root and joining names with "/", for example
		/// "PanelsCanvas/GameHub/Top/BackButton".
		/// </summary>
		public static string PathOf(GameObject g) { return g.transform.parent == null ? g.name : PathOf(g.transform.parent.gameObject) + "/" + g.name; }

		/// <summary>
		/// Checks the nearest PanelBase on the object or its parents; an object with no panel above
		/// it counts as not open.
		/// </summary>
		static bool UnderOpenPanel(GameObject g)
		{
			PanelBase p = g.GetComponentInParent<PanelBase>();
			return p != null && p.State == PanelBase.PanelState.Open;
		}

		/// An object by name or by the end of its path ("GameHub/BackButton"), active ones and those on open panels first.
		public static GameObject Find(string query, Func<GameObject, bool> filter = null)
		{
			// The "/" before the query keeps a suffix match on whole names: "Top/BackButton"
			// matches "PanelsCanvas/GameHub/Top/BackButton", but "Button" does not match
			// ".../BackButton" through the suffix test.
			IEnumerable<GameObject> all = Engine.AllObjects().Where(g => g.name == query || PathOf(g) == query || PathOf(g).EndsWith("/" + query));
			if (filter != null) all = all.Where(filter);
			// Descending order on bools puts true first, so active objects come before inactive
			// ones, then objects on open panels. The sort is stable, so ties keep
			// Engine.AllObjects' order and the first one wins.
			GameObject found = all.OrderByDescending(g => g.activeInHierarchy).ThenByDescending(UnderOpenPanel).FirstOrDefault();
			if (found == null) throw new ArgumentException("no object '" + query + "'");
			return found;
		}

		static string Label(GameObject g)
		{
			// Takes the first non-empty Text on the object or its descendants, so a button's label
			// child names it; with none the line just has no label.
			Text t = g.GetComponentsInChildren<Text>().FirstOrDefault(x => !string.IsNullOrEmpty(x.text));
			return t == null ? "" : " \"" + t.text + "\"";
		}

		[Command("screen")]
		static void Screen(Session s, string args)
		{
			foreach (PanelBase p in UnityEngine.Object.FindObjectsOfType<PanelBase>().Where(x => x.State == PanelBase.PanelState.Open))
			{
				s.Print("[panel " + p.name + "]");
				// GetComponentsInChildren skips inactive children by default, so hidden parts of
				// an open panel are not listed.
				foreach (Component c in p.GetComponentsInChildren<Component>().Where(c => c is Button || c is Text || c is InputField))
				{
					if (c is Button b) s.Print("  button " + b.name + Label(b.gameObject) + (b.IsInteractable() ? "" : " (not interactable)"));
					else if (c is InputField f) s.Print("  field " + f.name + " = \"" + f.text + "\"");
					else if (c is Text t && !string.IsNullOrEmpty(t.text) && t.GetComponentInParent<Button>() == null && t.GetComponentInParent<InputField>() == null) s.Print("  text " + t.name + ": " + t.text);
				}
			}
			foreach (string g in GUI.Drawn) s.Print("[gui] " + g);
		}

		/// A press of a button: a touch at the middle of its rectangle on the screen (seen through its canvas's
		/// camera; without one the canvas's world is screen space), and the button's onClick.
		[Command("click")]
		static void Click(Session s, string args)
		{
			// The filter keeps a same-named non-button object from winning the lookup.
			Button b = Find(args, g => g.GetComponent<Button>() != null).GetComponent<Button>();
			Canvas canvas = b.GetComponentInParent<Canvas>();
			Vector3 middle = b.transform is RectTransform r ? r.TransformPoint(r.rect.center) : b.transform.position;
			// For a ScreenSpaceCamera canvas such as GamePanelsCanvas, worldCamera projects the
			// world-space middle to pixels.
			Camera cam = canvas != null && canvas.renderMode != RenderMode.ScreenSpaceOverlay ? canvas.worldCamera : null;
			Input.Tap(cam != null ? cam.WorldToScreenPoint(middle) : middle);
			// The tap is sent even when Press reports the button as not clickable.
			s.Print(b.Press() ? "clicked " + PathOf(b.gameObject) : "not clickable: " + PathOf(b.gameObject));
			s.Frames(1);
		}

		[Command("type")]
		static void Type(Session s, string args)
		{
			// Splits at the first space only: "Name a b" types "a b" into the field Name; with no
			// text after the name, an empty string is typed.
			string[] parts = args.Split(new[] { ' ' }, 2);
			InputField f = Find(parts[0], g => g.GetComponent<InputField>() != null).GetComponent<InputField>();
			f.Type(parts.Length > 1 ? parts[1] : "");
			s.Frames(1);
		}

		/// A touch on a world object: the input sees a tap at its place on the screen, and its OnMouseDown runs.
		[Command("tap")]
		static void Tap(Session s, string args)
		{
			GameObject g = Find(args);
			Camera cam = Camera.main;
			// Without a main camera no tap reaches the input, but OnMouseDown still runs on every
			// MonoBehaviour of the object.
			if (cam != null) Input.Tap(cam.WorldToScreenPoint(g.transform.position));
			foreach (MonoBehaviour m in g.GetComponents<MonoBehaviour>()) Engine.CallMethod(m, "OnMouseDown");
			s.Frames(1);
		}

		[Command("key")]
		static void Key(Session s, string args)
		{
			if (args != "escape") throw new ArgumentException("only 'key escape' (the back key)");
			Input.PressKey(KeyCode.Escape);
			s.Frames(1);
		}

		/// <summary>
		/// The invariant culture makes "0.5" parse the same whatever the device's locale; malformed
		/// input throws.
		/// </summary>
		[Command("wait")]
		static void Wait(Session s, string args) { s.Wait(float.Parse(args, CultureInfo.InvariantCulture)); }

		[Command("pause")]
		static void Pause(Session s, string args) { Engine.Broadcast("OnApplicationPause", true); s.Frames(1); }

		[Command("resume")]
		static void Resume(Session s, string args) { Engine.Broadcast("OnApplicationPause", false); s.Frames(1); }

		[Command("gui")]
		static void Gui(Session s, string args) { GUI.PendingClick = args; s.Frames(1); }

		/// <summary>
		/// The first word is an integer index into GUI.PendingText and the rest is the text, so "2
		/// hello world" stores "hello world" at index 2.
		/// </summary>
		[Command("guitype")]
		static void GuiType(Session s, string args)
		{
			string[] parts = args.Split(new[] { ' ' }, 2);
			GUI.PendingText[int.Parse(parts[0])] = parts.Length > 1 ? parts[1] : "";
			s.Frames(1);
		}

		/// The editor's context menu: runs the method marked [ContextMenu(label)] on the object's components.
		[Command("menu")]
		static void Menu(Session s, string args)
		{
			// The arguments are "<object name> <menu label>". The prefix test with a trailing
			// space lets object names contain spaces, and the class chain is walked up to
			// MonoBehaviour with DeclaredOnly, so each level's methods are seen once. The first
			// exact match is invoked with no arguments, and the command returns.
			foreach (Component c in Engine.AllObjects().Where(g => args.StartsWith(g.name + " ")).SelectMany(g => g.GetComponents<Component>()))
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
					foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						ContextMenu cm = m.GetCustomAttribute<ContextMenu>();
						if (cm != null && args == c.name + " " + cm.menuItem) { s.Print("menu " + cm.menuItem + " on " + PathOf(c.gameObject)); m.Invoke(c, null); return; }
					}
			throw new ArgumentException("no context menu '" + args + "'");
		}

		[Command("gizmos")]
		static void Gizmos(Session s, string args)
		{
			foreach (MonoBehaviour m in Find(args).GetComponents<MonoBehaviour>())
			{
				Engine.CallMethod(m, "OnDrawGizmos");
				Engine.CallMethod(m, "OnDrawGizmosSelected");
			}
		}

		[Command("inspect")]
		static void Inspect(Session s, string args)
		{
			GameObject g = Find(args);
			s.Print(PathOf(g) + (g.activeInHierarchy ? " active" : " inactive") + " position " + g.transform.position + " scale " + g.transform.localScale + " rotation " + g.transform.eulerAngles + (g.transform is RectTransform r ? " size " + r.sizeDelta : ""));
			foreach (Component c in g.GetComponents<Component>().Where(c => !(c is Transform)))
			{
				s.Print("  " + c.GetType().Name + (c is Behaviour b && !b.enabled ? " (disabled)" : ""));
				// Only public instance fields are listed; private serialized fields are not shown.
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					s.Print("    " + f.Name + " = " + Shown(f.GetValue(c)));
				// the engine's own components also show their read-only state (an audio source's isPlaying, an animator's parameters)
				if (c.GetType().Assembly == typeof(Component).Assembly)
					foreach (PropertyInfo p in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(p => p.GetSetMethod() == null && p.GetIndexParameters().Length == 0))
						s.Print("    " + p.Name + " = " + Shown(p.GetValue(c)));
			}
		}

		/// <summary>
		/// Unity objects show their name, or "null" when they are destroyed or missing, and
		/// collections show their count, for example "[4]" for four milestone views. Any other
		/// value is left to string concatenation, where null prints as nothing.
		/// </summary>
		static object Shown(object v)
		{
			if (v is UnityEngine.Object o) return o ? o.name : "null";
			if (v is System.Collections.ICollection col && !(v is string)) return "[" + col.Count + "]";
			return v;
		}

		[Command("quit")]
		static void Quit(Session s, string args) { Application.Quit(); }
	}
}
