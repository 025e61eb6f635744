/*
 * Shows the point-of-interest ring as a 3D mesh. At init it is reparented next to its pivot. While
 * Shown it grows from zero scale to full size as the lerp parameter t rises. It is toggled through
 * its MeshRenderer and has no fade.
 */
using DG.Tweening;
using UnityEngine;

public class PoiMarkerRing3D : PoiMarkerRing
{
	protected Material _sharedMaterialSave;

	protected MeshRenderer _meshRenderer;

	protected MeshRenderer MeshRenderer
	{
		get
		{
			if (_meshRenderer == null)
			{
				// Cached on first use, so the lookup on Marker runs once.
				_meshRenderer = Marker.GetComponent<MeshRenderer>();
			}
			return _meshRenderer;
		}
	}

	public override void Init()
	{
		base.Init();
		_hideMarkerOnOpen = false;
		MarkerTransform.SetParent(MarkerPivotTransform.parent);
	}

	public override void OnStateChangeStarted(PoiMarkerState from, PoiMarkerState to)
	{
		base.OnStateChangeStarted(from, to);
		if (from == PoiMarkerState.Shown)
		{
			// Leaving Shown collapses the ring at once; it regrows only through LerpUpdateMarker
			// while State is Shown.
			MarkerTransform.localScale = Vector3.zero;
		}
	}

	protected override void LerpUpdateMarker(float t, bool updateCollider)
	{
		base.LerpUpdateMarker(t, updateCollider);
		if (State == PoiMarkerState.Shown)
		{
			// Uniform scale follows t directly, e.g. t = 0.5 gives a ring at half size.
			MarkerTransform.localScale = new Vector3(t, t, t);
		}
	}

	protected override void EnableMarker()
	{
		MeshRenderer.enabled = true;
	}

	protected override void DisableMarker()
	{
		MeshRenderer.enabled = false;
	}

	protected override Tween DoFadeMarker(float from, float to, float duration)
	{
		return null;
	}
}
