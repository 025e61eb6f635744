// Stand-in for the Vectrosity line library (VectorLine, LineType): a line is a list of 3D points with a
// color, width, material, texture and layer, drawn on an object of its own (rectTransform). Draw3D copies
// the points and the color into that object's mesh (VectorObject3D keeps what was drawn last and in which
// frame); Draw3DAuto redraws every frame; MakeSpline fills the points with a Catmull-Rom spline;
// GetPoint3D01 walks along the points by length.
using System.Collections.Generic;
using UnityEngine;

namespace Vectrosity
{
	public enum LineType { Continuous, Discrete }

	public partial class VectorLine
	{
		public List<Vector3> points3;
		public Color32 color = new Color32(255, 255, 255, 255);
		public float lineWidth;
		public Material material;
		public Texture texture;
		readonly RectTransform rect;
		readonly VectorObject3D drawn;
		bool auto;

		public VectorLine(string name, List<Vector3> points, float width) : this(name, points, null, width, LineType.Discrete) { }
		public VectorLine(string name, List<Vector3> points, float width, LineType lineType) : this(name, points, null, width, lineType) { }
		public VectorLine(string name, List<Vector3> points, Texture texture, float width, LineType lineType)
		{
			points3 = points;
			this.texture = texture;
			lineWidth = width;
			GameObject g = new GameObject(name, typeof(RectTransform), typeof(MeshFilter), typeof(MeshRenderer), typeof(VectorObject3D));
			rect = (RectTransform)g.transform;
			drawn = g.GetComponent<VectorObject3D>();
		}

		public RectTransform rectTransform { get { return rect; } }
		/// An inactive line draws nothing.
		public bool active { get { return isActive; } set { isActive = value; if (rect) rect.GetComponent<MeshRenderer>().enabled = value; } }
		bool isActive = true;
		public int layer { set { rect.gameObject.layer = value; } }

		public static void SetCamera3D(Camera camera) { }

		/// Draws the points into the line's mesh (an inactive line shows nothing).
		public void Draw3D()
		{
			if (!rect) return;
			MeshRenderer r = rect.GetComponent<MeshRenderer>();
			r.enabled = active;
			r.sharedMaterial = material;
			MeshFilter filter = rect.GetComponent<MeshFilter>();
			Mesh mesh = filter.sharedMesh ?? (filter.sharedMesh = new Mesh());
			mesh.vertices = active ? points3.ToArray() : new Vector3[0];
			mesh.RecalculateBounds();
			drawn.points = mesh.vertices;
			drawn.color = color;
			drawn.frame = Time.frameCount;
		}

		/// Draws now and again every frame.
		public void Draw3DAuto()
		{
			Draw3D();
			if (!auto) { auto = true; Engine.TweenUpdate += Redraw; }
		}
		void Redraw() { if (rect) Draw3D(); else Engine.TweenUpdate -= Redraw; }

		/// The point at a fraction of the line's length.
		public Vector3 GetPoint3D01(float distance)
		{
			if (points3.Count == 0) return Vector3.zero;
			float total = 0;
			for (int i = 1; i < points3.Count; i++) total += Vector3.Distance(points3[i - 1], points3[i]);
			float at = total * Mathf.Clamp01(distance);
			for (int i = 1; i < points3.Count; i++)
			{
				float d = Vector3.Distance(points3[i - 1], points3[i]);
				if (at <= d && d > 0) return Vector3.Lerp(points3[i - 1], points3[i], at / d);
				at -= d;
			}
			return points3[points3.Count - 1];
		}

		/// Fills the points with a Catmull-Rom spline through the given points, in segments.
		public void MakeSpline(Vector3[] splinePoints, int segments, bool loop)
		{
			int n = splinePoints.Length;
			points3.Clear();
			if (n == 0) return;
			int spans = loop ? n : n - 1;
			for (int s = 0; s <= segments; s++)
			{
				float f = spans * (float)s / segments;
				int i = Mathf.Min((int)f, spans - 1);
				if (i < 0) { points3.Add(splinePoints[0]); continue; }
				float t = f - i;
				Vector3 p0 = Point(splinePoints, i - 1, loop), p1 = Point(splinePoints, i, loop), p2 = Point(splinePoints, i + 1, loop), p3 = Point(splinePoints, i + 2, loop);
				points3.Add(0.5f * (2 * p1 + (p2 - p0) * t + (2 * p0 - 5 * p1 + 4 * p2 - p3) * (t * t) + (3 * p1 - p0 - 3 * p2 + p3) * (t * t * t)));
			}
		}
		static Vector3 Point(Vector3[] p, int i, bool loop)
		{
			if (loop) return p[((i % p.Length) + p.Length) % p.Length];
			return p[Mathf.Clamp(i, 0, p.Length - 1)];
		}
	}

	/// On a line's object: what was drawn last (the points, the color) and in which frame.
	public partial class VectorObject3D : MonoBehaviour
	{
		public Vector3[] points = new Vector3[0];
		public Color32 color;
		public int frame = -1;
	}
}
