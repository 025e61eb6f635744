// Stand-in for the Unity engine's trigger messages: when a trigger collider and another collider, one of
// them on a Rigidbody, come to overlap (their bounds) in a physics step, both objects get OnTriggerEnter(other).
using System.Collections.Generic;
using System.Linq;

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
					bool touch = x.min.x <= y.max.x && y.min.x <= x.max.x && x.min.y <= y.max.y && y.min.y <= x.max.y && x.min.z <= y.max.z && y.min.z <= x.max.z;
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
