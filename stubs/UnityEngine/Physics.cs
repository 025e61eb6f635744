// Stand-in for the Unity engine's physics and particles, kept plain: a Rigidbody integrates velocity,
// gravity, forces and torque (kinematic bodies stay put and count as sleeping); Physics.Raycast tests box
// and sphere colliders; there is no contact solving, but a trigger collider that comes to overlap another sends
// OnTriggerEnter to both. A ParticleSystem counts what it emits and lets
// particles die after their lifetime.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Acceleration = 5, Impulse = 1, VelocityChange = 2 }

	public partial class Rigidbody : Component
	{
		public float mass = 1f, drag, angularDrag = 0.05f;
		public bool useGravity = true;
		public Vector3 velocity, angularVelocity;
		bool kinematic;
		public bool isKinematic { get { return kinematic; } set { kinematic = value; Physics.Track(this); } }
		/// <summary>
		/// Only the kinematic flag decides here: a body that comes to rest keeps integrating and
		/// never counts as sleeping, while Unity puts resting bodies to sleep.
		/// </summary>
		public bool IsSleeping() { return kinematic; }
		public void AddForce(Vector3 f, ForceMode mode)
		{
			if (kinematic) return;
			Physics.Track(this);
			velocity += mode == ForceMode.Impulse ? f / mass : mode == ForceMode.VelocityChange ? f : mode == ForceMode.Acceleration ? f * Time.deltaTime : f / mass * Time.deltaTime;
		}
		public void AddTorque(Vector3 t, ForceMode mode)
		{
			if (kinematic) return;
			Physics.Track(this);
			// Torque is scaled by mass alone, and Acceleration falls through to the Force branch,
			// whereas Unity applies torque through the body's inertia tensor and its Acceleration
			// mode ignores mass.
			angularVelocity += mode == ForceMode.Impulse ? t / mass : mode == ForceMode.VelocityChange ? t : t / mass * Time.deltaTime;
		}

		internal void Integrate(float dt)
		{
			if (kinematic || go == null || !go.activeInHierarchy) return;
			if (useGravity) velocity += Physics.gravity * dt;
			velocity *= Mathf.Clamp01(1f - drag * dt);
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * dt);
			transform.position += velocity * dt;
			if (angularVelocity.sqrMagnitude > 1e-8f)
				transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}
	}

	public partial class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public Rigidbody attachedRigidbody { get { return GetComponentInParent<Rigidbody>(); } }
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		/// <summary>
		/// A collider type that does not override these has zero-size bounds and is never hit by a
		/// ray in this stub, while Unity computes bounds and ray hits for every collider shape.
		/// </summary>
		internal virtual bool Raycast(Ray ray, float maxDistance, out float distance) { distance = 0; return false; }
	}
	public partial class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.TransformPoint(center), Vector3.Scale(size, transform.lossyScale)); } }
		internal override bool Raycast(Ray ray, float maxDistance, out float distance)
		{
			// slab test in the box's own space
			Vector3 o = transform.InverseTransformPoint(ray.origin) - center;
			Vector3 d = transform.InverseTransformDirection(ray.direction);
			Vector3 s = transform.lossyScale;
			d = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				float h = size[i] / 2;
				if (Mathf.Abs(d[i]) < 1e-8f) { if (o[i] < -h || o[i] > h) { distance = 0; return false; } continue; }
				float t1 = (-h - o[i]) / d[i], t2 = (h - o[i]) / d[i];
				tmin = Mathf.Max(tmin, Mathf.Min(t1, t2)); tmax = Mathf.Min(tmax, Mathf.Max(t1, t2));
			}
			// A ray that starts inside the box falls back to tmax and reports the exit face, and
			// the sphere below does the same; Unity's raycasts do not detect a collider the ray
			// starts inside.
			float t = tmin >= 0 ? tmin : tmax;
			distance = t * (transform.TransformDirection(Vector3.Scale(d, s))).magnitude;
			return tmax >= tmin && t >= 0 && distance <= maxDistance;
		}
	}
	public partial class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public override Bounds bounds { get { float r = radius * WorldScale; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2); } }
		float WorldScale { get { Vector3 s = transform.lossyScale; return Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.y), Mathf.Abs(s.z)); } }
		internal override bool Raycast(Ray ray, float maxDistance, out float distance)
		{
			Vector3 c = transform.TransformPoint(center);
			float r = radius * WorldScale;
			Vector3 oc = ray.origin - c;
			float b = Vector3.Dot(oc, ray.direction), q = oc.sqrMagnitude - r * r, disc = b * b - q;
			distance = 0;
			if (disc < 0) return false;
			float sq = Mathf.Sqrt(disc);
			distance = -b - sq >= 0 ? -b - sq : -b + sq;
			return distance >= 0 && distance <= maxDistance;
		}
	}

	public partial struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}

	public partial struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
	}

	public static partial class Physics
	{
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);
		public const int DefaultRaycastLayers = -5;
		static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		static bool hooked;

		internal static void Track(Rigidbody r)
		{
			if (!hooked) { hooked = true; Engine.TweenUpdate += Step; }
			if (!bodies.Contains(r)) bodies.Add(r);
		}
		static void Step()
		{
			bodies.RemoveAll(b => b == null);
			foreach (Rigidbody b in bodies.ToList()) b.Integrate(Time.deltaTime);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			Ray ray = new Ray(origin, direction);
			hit = new RaycastHit();
			float best = float.PositiveInfinity;
			foreach (Collider c in Engine.FindObjectsOfType(typeof(Collider)).Cast<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				if (c.Raycast(ray, maxDistance, out float d) && d < best)
				{
					best = d;
					hit = new RaycastHit { collider = c, point = ray.GetPoint(d) };
				}
			}
			return hit.collider != null;
		}
	}

	/// Counts its live particles: emitted ones die after startLifetime; emission runs at emissionRate.
	public partial class ParticleSystem : Component
	{
		public float gravityModifier;
		public float startLifetime = 1f, startSpeed = 1f;
		public int maxParticles = 1000;
		readonly List<float> deaths = new List<float>();
		float emitRate = 10f, emitCarry;
		bool playing = true;
		public float emissionRate { get { return emitRate; } set { emitRate = value; Hook(); } }
		public EmissionModule emission { get { return new EmissionModule(this); } }
		public int particleCount { get { deaths.RemoveAll(t => t <= Time.time); return deaths.Count; } }
		public bool isPlaying { get { return playing; } }
		public void Emit(int count) { Hook(); for (int i = 0; i < count && deaths.Count < maxParticles; i++) deaths.Add(Time.time + startLifetime); }
		public void Play() { playing = true; Hook(); }
		/// <summary>
		/// withChildren is ignored, so child particle systems are not played, unlike Unity, where
		/// true plays them too.
		/// </summary>
		public void Play(bool withChildren) { Play(); }
		public void Stop() { playing = false; }
		bool hooked;
		void Hook() { if (!hooked) { hooked = true; Engine.TweenUpdate += Tick; } }
		void Tick()
		{
			if (destroyed) { Engine.TweenUpdate -= Tick; return; }
			if (!playing || go == null || !go.activeInHierarchy) return;
			emitCarry += emitRate * Time.deltaTime;
			int n = (int)emitCarry; emitCarry -= n;
			if (n > 0) Emit(n);
		}

		public partial struct EmissionModule
		{
			readonly ParticleSystem ps;
			internal EmissionModule(ParticleSystem ps) { this.ps = ps; }
			public MinMaxCurve rate { set { ps.emissionRate = value.constantMax; } }
		}
		public partial struct MinMaxCurve
		{
			public float constantMax;
		}
	}
}

namespace UnityEngine
{
	public partial class Collision
	{
		public Collider collider;
		public Vector3 relativeVelocity;
		public ContactPoint[] contacts = new ContactPoint[0];
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public partial struct ContactPoint { public Vector3 normal; }
}

namespace UnityEngine
{
	public partial class Collider
	{
		static readonly List<Collider> all = new List<Collider>();
		static readonly HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();

		public Collider()
		{
			if (all.Count == 0) Engine.TweenUpdate += StepTriggers;
			all.Add(this);
		}

		static void StepTriggers()
		{
			all.RemoveAll(c => c.destroyed);
			List<Collider> live = all.Where(c => c.enabled && c.go != null && c.go.activeInHierarchy && !Engine.IsAsset(c.go)).ToList();
			overlapping.RemoveWhere(p => !live.Contains(p.Item1) || !live.Contains(p.Item2));
			for (int i = 0; i < live.Count; i++)
				for (int j = i + 1; j < live.Count; j++)
				{
					Collider a = live[i], b = live[j];
					if (!(a.isTrigger || b.isTrigger) || (a.attachedRigidbody == null && b.attachedRigidbody == null) || a.attachedRigidbody == b.attachedRigidbody && a.attachedRigidbody != null) continue;
					Bounds x = a.bounds, y = b.bounds;
					// Overlap is tested on world-axis bounds for every shape, so a sphere acts as
					// its box, while Unity tests the real shapes.
					bool touch = x.min.x <= y.max.x && y.min.x <= x.max.x && x.min.y <= y.max.y && y.min.y <= x.max.y && x.min.z <= y.max.z && y.min.z <= x.max.z;
					// Nothing is sent on leaving or while staying: only OnTriggerEnter is raised
					// here, while Unity also sends OnTriggerExit and OnTriggerStay.
					if (!touch) overlapping.Remove((a, b));
					else if (overlapping.Add((a, b))) { Enter(a, b); Enter(b, a); }
				}
		}

		static void Enter(Collider c, Collider other)
		{
			foreach (MonoBehaviour m in c.go.GetComponents<MonoBehaviour>())
				if (m.isActiveAndEnabled) Engine.Call(m, "OnTriggerEnter", other);
		}
	}
}
