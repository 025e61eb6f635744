// Stand-in for the Unity engine's Matrix4x4 product (CombineChildren's worldToLocal * localToWorld) and
// the ParticleSystem's gravity modifier (ParticleTransition).
namespace UnityEngine
{
	public partial struct Matrix4x4
	{
		/// A matrix of its 16 elements, row by row.
		internal static Matrix4x4 FromElements(float[] e) { return new Matrix4x4 { elements = e }; }

		public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
		{
			float[] e = new float[16];
			for (int r = 0; r < 4; r++)
				for (int c = 0; c < 4; c++)
					for (int k = 0; k < 4; k++) e[r * 4 + c] += a[r, k] * b[k, c];
			return FromElements(e);
		}
	}

	public partial class ParticleSystem
	{
		public float gravityModifier;
	}
}
