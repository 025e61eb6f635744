// Stand-in for the Unity engine's Transform.worldToLocalMatrix (CombineChildren).
namespace UnityEngine
{
	public partial class Transform
	{
		/// The inverse of localToWorldMatrix: a world point back into this transform's space.
		public Matrix4x4 worldToLocalMatrix
		{
			get
			{
				Quaternion inv = Quaternion.Inverse(rotation);
				Vector3 s = lossyScale;
				float[] e = new float[16];
				for (int c = 0; c < 4; c++)
				{
					Vector3 v = c < 3 ? inv * (c == 0 ? Vector3.right : c == 1 ? Vector3.up : Vector3.forward) : inv * -position;
					e[c] = v.x / s.x; e[4 + c] = v.y / s.y; e[8 + c] = v.z / s.z;
				}
				e[15] = 1f;
				return Matrix4x4.FromElements(e);
			}
		}
	}
}
