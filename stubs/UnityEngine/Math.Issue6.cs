// Stand-in for the Unity engine's math types, the member the POI markers call: Vector3.Scale in place.
namespace UnityEngine
{
	public partial struct Vector3
	{
		/// Multiplies this vector by another, component by component.
		public void Scale(Vector3 scale) { x *= scale.x; y *= scale.y; z *= scale.z; }
	}
}
