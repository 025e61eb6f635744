// Stand-in for the Unity engine's collision report (what OnCollisionEnter receives). The plain physics
// solves no contacts, so it only carries what a caller hands it.
namespace UnityEngine
{
	public partial class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public partial struct ContactPoint { public Vector3 point, normal; }
}
