// Stand-in for the Unity engine's math types, the members the tunnel's scripts call: Plane with its
// ray test, Bounds.Encapsulate(Bounds) and the element access of Matrix4x4.
namespace UnityEngine
{
	public partial struct Plane
	{
		public Vector3 normal;
		public float distance;
		public Plane(Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; distance = -Vector3.Dot(normal, inPoint); }

		/// True if the ray hits the plane in front of its origin; enter is the distance along the ray.
		public bool Raycast(Ray ray, out float enter)
		{
			float d = Vector3.Dot(ray.direction, normal);
			float n = -Vector3.Dot(ray.origin, normal) - distance;
			if (Mathf.Abs(d) < 1e-6f) { enter = 0f; return false; }
			enter = n / d;
			return enter > 0f;
		}
	}

	public partial struct Bounds
	{
		public void Encapsulate(Bounds b) { Encapsulate(b.min); Encapsulate(b.max); }
	}

	public partial struct Matrix4x4
	{
		float[] elements;

		/// The element at row, column: of the translation, rotation and scale until an element is set.
		public float this[int row, int column]
		{
			get
			{
				if (elements != null) return elements[row * 4 + column];
				if (row == 3) return column == 3 ? 1f : 0f;
				if (column == 3) return position[row];
				Vector3 axis = Vector3.zero;
				axis[column] = scale[column];
				return (rotation * axis)[row];
			}
			set
			{
				float[] e = new float[16];
				for (int i = 0; i < 16; i++) e[i] = this[i / 4, i % 4];
				e[row * 4 + column] = value;
				elements = e;
			}
		}
	}
}
