// Stand-in for DOTween Pro's DOTweenPath component: on Awake it creates a tween that moves its object
// from where it stands through its waypoints (straight segments, constant speed), optionally turned
// along the path; it plays on its own when autoPlay is set.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public enum OrientType { None, ToPath, LookAtTransform, LookAtPosition }

	public partial class DOTweenPath : MonoBehaviour
	{
		public List<Vector3> wps = new List<Vector3>();
		public float duration = 1f, delay;
		public Ease easeType = Ease.OutQuad;
		public int loops = 1;
		public LoopType loopType;
		public bool autoPlay = true, autoKill = true, isLocal, relative;
		public OrientType orientType;
		public Vector3 upDirection = Vector3.up;
		public Tween tween;

		void Awake()
		{
			PathTween t = new PathTween(this);
			t.duration = duration;
			t.SetDelay(delay).SetEase(easeType).SetLoops(loops, loopType).SetAutoKill(autoKill).SetTarget(this);
			if (!autoPlay) t.Pause();
			tween = t;
		}

		public void DOPlay() { tween.Play(); }

		class PathTween : Tween
		{
			readonly DOTweenPath path;
			Vector3[] points;
			float[] lengths;
			internal PathTween(DOTweenPath path) { this.path = path; }
			internal override void Startup()
			{
				Transform t = path.transform;
				List<Vector3> p = new List<Vector3> { path.isLocal ? t.localPosition : t.position };
				foreach (Vector3 w in path.wps) p.Add(path.relative ? p[0] + w : w);
				points = p.ToArray();
				lengths = new float[points.Length];
				for (int i = 1; i < points.Length; i++) lengths[i] = lengths[i - 1] + Vector3.Distance(points[i - 1], points[i]);
			}
			internal override void Apply(float e)
			{
				if (path == null || points.Length < 2) return;
				float at = lengths[lengths.Length - 1] * Mathf.Clamp01(e);
				int i = 1;
				while (i < points.Length - 1 && lengths[i] < at) i++;
				float seg = lengths[i] - lengths[i - 1];
				Vector3 pos = Vector3.Lerp(points[i - 1], points[i], seg <= 0 ? 1 : (at - lengths[i - 1]) / seg);
				Transform t = path.transform;
				if (path.isLocal) t.localPosition = pos; else t.position = pos;
				// Only ToPath turns the object. With LookAtTransform or LookAtPosition the
				// rotation is left alone here, while DOTween Pro turns the object toward the look
				// target.
				if (path.orientType == OrientType.ToPath && seg > 0)
					t.rotation = Quaternion.LookRotation(points[i] - points[i - 1], path.upDirection);
			}
		}
	}
}
