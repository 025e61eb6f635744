// Stand-in for the Unity engine's immediate-mode GUI and editor gizmos. OnGUI runs every frame; a
// button answers the host's "gui <label>" and a text field the host's "guitype <n> <text>". Gizmos print
// what they draw.
using System.Collections.Generic;

namespace UnityEngine
{
	public static partial class GUI
	{
		/// What the last OnGUI pass drew: "[box] ...", "[button] ...", "[field n] ...".
		public static readonly List<string> Drawn = new List<string>();
		public static string PendingClick;
		public static readonly Dictionary<int, string> PendingText = new Dictionary<int, string>();
		static int fieldIndex;

		internal static void BeginPass() { Drawn.Clear(); fieldIndex = 0; }
		internal static void EndFrame() { PendingClick = null; PendingText.Clear(); }

		public static void Box(Rect position, string text) { Drawn.Add("[box] " + text); }
		public static bool Button(Rect position, string text)
		{
			Drawn.Add("[button] " + text);
			if (PendingClick == null || PendingClick != text) return false;
			PendingClick = null;
			return true;
		}
		public static string TextField(Rect position, string text) { return TextField(position, text, -1); }
		public static string TextField(Rect position, string text, int maxLength)
		{
			int n = fieldIndex++;
			if (PendingText.TryGetValue(n, out string typed)) { PendingText.Remove(n); text = typed; }
			if (maxLength >= 0 && text.Length > maxLength) text = text.Substring(0, maxLength);
			Drawn.Add("[field " + n + "] " + text);
			return text;
		}
	}

	public static partial class Gizmos
	{
		public static Color color = Color.white;
		public static Matrix4x4 matrix = Matrix4x4.identity;
		static void Print(string what) { Engine.Out.WriteLine("[gizmo " + color + "] " + what); }
		public static void DrawLine(Vector3 from, Vector3 to) { Print("line " + matrix.MultiplyPoint(from) + " -> " + matrix.MultiplyPoint(to)); }
		public static void DrawWireCube(Vector3 center, Vector3 size) { Print("wire cube at " + matrix.MultiplyPoint(center) + " size " + size); }
		public static void DrawWireSphere(Vector3 center, float radius) { Print("wire sphere at " + matrix.MultiplyPoint(center) + " radius " + radius); }
		public static void DrawFrustum(Vector3 center, float fov, float maxRange, float minRange, float aspect) { Print("frustum at " + matrix.MultiplyPoint(center) + " fov " + fov + " range " + minRange + ".." + maxRange + " aspect " + aspect.ToString("F2")); }
	}
}
