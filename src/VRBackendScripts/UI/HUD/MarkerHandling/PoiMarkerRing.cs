/*
 * Animates a point-of-interest marker through its states; the marker is a pivot holding a marker
 * object and a ring image, and it has a sphere collider. Init hides every part and shrinks the
 * collider. Around each transition, OnStateChangeStarted and OnStateChangeEnded switch parts on
 * and off, and InitTween supplies the DOTween animation played between those two calls. Outside
 * transitions, CustomUpdate rescales the pivot from the VR camera distance each frame, turns it to
 * the camera and resizes the collider. GetMarkerConnectionPosition and LerpLineToGround let
 * subclasses draw a line from the ring to a point.
 */
using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public abstract class PoiMarkerRing : PoiMarkerBase
{
	protected const float MarkerHoverScale = 1.5f;

	protected const float MinMarkerScale = 0.002f;

	protected const float MaxMarkerScale = 0.008f;

	/// <summary>
	/// The collider is rebuilt only when its new scale differs from the last applied one by more
	/// than this; going from 3.0 to 3.15 keeps the old collider.
	/// </summary>
	protected const float ColliderUpdateDeltaScale = 0.2f;

	protected const float DisableColliderScale = 0.01f;

	public RectTransform MarkerPivotTransform;

	public GameObject Marker;

	public Image Ring;

	protected Transform _markerTransform;

	protected RectTransform _ringTransform;

	protected SphereCollider _sphereCollider;

	protected abstract void EnableMarker();

	protected abstract void DisableMarker();

	protected abstract Tween DoFadeMarker(float from, float to, float duration);

	/// <summary>
	/// Radius, before the ring and pivot scales apply, of the point GetMarkerConnectionPosition
	/// returns; 0 makes it the ring center.
	/// </summary>
	protected float _ringRadius = 4.68f;

	[SerializeField]
	protected float ColliderScaleFactor = DisableColliderScale;

	/// <summary>
	/// When false, the marker is not scaled between Idle and Hover, and it shrinks or regrows
	/// around Open only when the other state is Hover.
	/// </summary>
	protected bool _hideMarkerOnOpen = true;

	private float _colliderOriginalRadius = 3f;

	private Vector3 _colliderOrgiginalCenter = Vector3.zero;

	private float _lastColliderScale = 1f;

	protected Transform MarkerTransform
	{
		get
		{
			if (_markerTransform == null)
			{
				_markerTransform = Marker.transform;
			}
			return _markerTransform;
		}
	}

	protected RectTransform RingTransform
	{
		get
		{
			if (_ringTransform == null)
			{
				_ringTransform = (RectTransform)Ring.transform;
			}
			return _ringTransform;
		}
	}

	protected SphereCollider SphereCollider
	{
		get
		{
			if (_sphereCollider == null)
			{
				_sphereCollider = GetComponent<SphereCollider>();
			}
			return _sphereCollider;
		}
	}

	public override void Init()
	{
		base.Init();
		// The original radius and center must be read before the first SetColliderScale, which
		// overwrites them; every later size is based on these values.
		_colliderOriginalRadius = SphereCollider.radius;
		_colliderOrgiginalCenter = SphereCollider.center;
		MarkerPivotTransform.localScale = Vector3.zero;
		RingTransform.localScale = Vector3.zero;
		MarkerTransform.localScale = Vector3.zero;
		DisableMarker();
		Ring.enabled = false;
		SetColliderScale(DisableColliderScale);
	}

	public override void OnStateChangeStarted(PoiMarkerState from, PoiMarkerState to)
	{
		// Leaving Shown starts the pivot at zero so the Shown-to-Idle tween can grow it, with the
		// marker itself back at full size.
		if (from == PoiMarkerState.Shown)
		{
			MarkerTransform.localScale = Vector3.one;
			MarkerPivotTransform.localScale = Vector3.zero;
			EnableMarker();
		}
		if (to == PoiMarkerState.Open)
		{
			Ring.enabled = true;
			RingTransform.localScale = Vector3.zero;
		}
	}

	public override void OnStateChangeEnded(PoiMarkerState from, PoiMarkerState to)
	{
		// Arriving at Shown hides the marker and leaves only a tiny collider.
		if (to == PoiMarkerState.Shown)
		{
			DisableMarker();
			SetColliderScale(DisableColliderScale);
		}
		if (from == PoiMarkerState.Open)
		{
			Ring.enabled = false;
		}
	}

	/// <summary>
	/// Each branch runs LerpUpdateMarker through a float tween because CustomUpdate skips it during
	/// transitions; the 1-to-1 tweens only keep the pivot scaled and facing the camera.
	/// </summary>
	public override Tween InitTween(PoiMarkerState from, PoiMarkerState to)
	{
		if ((from == PoiMarkerState.Idle || from == PoiMarkerState.Hover) && to == PoiMarkerState.Shown)
		{
			return DOVirtual.Float(1f, 0f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			});
		}
		if (from == PoiMarkerState.Shown && to == PoiMarkerState.Idle)
		{
			return DOVirtual.Float(0f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			});
		}
		if (from == PoiMarkerState.Idle && to == PoiMarkerState.Hover)
		{
			Sequence sequence = DOTween.Sequence();
			if (_hideMarkerOnOpen)
			{
				sequence.Join(MarkerTransform.DOScale(MarkerHoverScale, 0.5f).ChangeStartValue(Vector3.one));
			}
			sequence.Join(DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence;
		}
		if (from == PoiMarkerState.Hover && to == PoiMarkerState.Idle)
		{
			Sequence sequence = DOTween.Sequence();
			if (_hideMarkerOnOpen)
			{
				sequence.Join(MarkerTransform.DOScale(1f, 0.5f).ChangeStartValue(Vector3.one * MarkerHoverScale));
			}
			sequence.Join(DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence;
		}
		// The marker shrinks for 0.25 s, and Append then starts the ring after it; with no marker
		// tween the sequence is empty, so the ring starts at 0. The tracking tween inserted at 0
		// covers the full 0.5 s.
		if (to == PoiMarkerState.Open)
		{
			Sequence sequence = DOTween.Sequence();
			if (from == PoiMarkerState.Hover)
			{
				sequence.Join(MarkerTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one * MarkerHoverScale));
			}
			else if (_hideMarkerOnOpen)
			{
				sequence.Join(MarkerTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one));
			}
			sequence.Append(RingTransform.DOScale(1f, 0.25f).ChangeStartValue(Vector3.zero));
			sequence.Insert(0f, DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence;
		}
		// Closing mirrors opening: the ring shrinks first, then the marker regrows to hover or
		// normal size.
		if (from == PoiMarkerState.Open)
		{
			Sequence sequence = DOTween.Sequence();
			sequence.Join(RingTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one));
			if (to == PoiMarkerState.Hover)
			{
				sequence.Append(MarkerTransform.DOScale(MarkerHoverScale, 0.25f).ChangeStartValue(Vector3.zero));
			}
			else if (_hideMarkerOnOpen)
			{
				sequence.Append(MarkerTransform.DOScale(1f, 0.25f).ChangeStartValue(Vector3.zero));
			}
			sequence.Insert(0f, DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence;
		}
		// Pairs not matched above, such as Shown to Hover, get no animation.
		return null;
	}

	protected override void CustomUpdate()
	{
		if ((State == PoiMarkerState.Idle || State == PoiMarkerState.Hover || State == PoiMarkerState.Open) && !IsInTransition)
		{
			LerpUpdateMarker(1f, updateCollider: true);
		}
	}

	protected void LerpUpdateMarker(float t)
	{
		LerpUpdateMarker(t, updateCollider: false);
	}

	protected virtual void LerpUpdateMarker(float t, bool updateCollider)
	{
		// The collider follows only when the pivot was scaled, meaning it is in front of the
		// camera, and the caller asked for it; at 300 units with a factor of 0.01 the collider
		// scale is 3.
		if (LerpScaleMarker(MarkerPivotTransform, t, out float magnitude) && updateCollider)
		{
			float colliderScale = magnitude * ColliderScaleFactor;
			if (Mathf.Abs(colliderScale - _lastColliderScale) > ColliderUpdateDeltaScale)
			{
				SetColliderScale(colliderScale);
			}
		}
	}

	protected bool LerpScaleMarker(Transform target, float t, out float magnitude)
	{
		Transform cameraTransform = VRCameraSingleton.GetVRCameraTransform();
		Vector3 cameraPosition = cameraTransform.position;
		Vector3 targetPosition = target.position;
		Vector3 toCamera = cameraPosition - targetPosition;
		// Dot is negative when the target lies in front of the camera; a target behind it is left
		// untouched and magnitude is 1.
		if (Vector3.Dot(cameraTransform.forward, toCamera) < 0f)
		{
			magnitude = toCamera.magnitude;
			float scale = t;
			// Between 125 and 500 units the scale is just t; nearer or farther it scales with
			// distance. At 1000 units, 0.002 / 0.001 gives 2t; at 50 units, 0.008 / 0.02 gives
			// 0.4t.
			float distanceScale = 1f / magnitude;
			if (distanceScale < MinMarkerScale)
			{
				scale *= MinMarkerScale / distanceScale;
			}
			else if (distanceScale > MaxMarkerScale)
			{
				scale *= MaxMarkerScale / distanceScale;
			}
			target.localScale = new Vector3(scale, scale, scale);
			target.LookAt(cameraPosition);
			return true;
		}
		magnitude = 1f;
		return false;
	}

	protected virtual void SetColliderScale(float newColliderScale)
	{
		SphereCollider sphereCollider = SphereCollider;
		sphereCollider.radius = _colliderOriginalRadius * newColliderScale;
		// Adding the pivot's local position keeps the collider on the pivot, and the original
		// center offset grows with the radius.
		sphereCollider.center = MarkerPivotTransform.localPosition + _colliderOrgiginalCenter * newColliderScale;
		_lastColliderScale = newColliderScale;
	}

	public override Vector3 GetMarkerConnectionPosition(Vector3 cameraPosition, Vector3 targetPosition)
	{
		Vector3 position = RingTransform.position;
		Vector3 toCamera = cameraPosition - position;
		Debug.DrawLine(position, targetPosition, Color.yellow);
		Vector3 toTarget = targetPosition - position;
		// Removing the part along the view leaves a direction facing the camera; the ring and
		// pivot scales and _ringRadius then place it on the ring edge toward the target. A target
		// straight along the view normalizes to zero, which returns the ring center.
		Vector3 alongView = Vector3.Project(toTarget, toCamera);
		Vector3 alongNormal = Vector3.Project(toTarget, RingTransform.forward);
		Debug.DrawLine(position, position + alongView, Color.blue);
		Debug.DrawLine(position, position + alongNormal, Color.cyan);
		Vector3 offset = toTarget - alongView;
		offset.Normalize();
		offset.Scale(RingTransform.localScale);
		offset.Scale(MarkerPivotTransform.localScale);
		offset *= _ringRadius;
		Debug.DrawLine(position, position + offset, Color.cyan);
		return position + offset;
	}

	protected Vector3 CalculateDeltaPosition(Vector3 start, Vector3 end)
	{
		return end - start;
	}

	protected void LerpLineToGround(VectrosityLine line, Vector3 endPosition, float t)
	{
		if (line != null)
		{
			Vector3 cameraPosition = VRCameraSingleton.GetVRCameraPosition();
			Vector3 markerConnectionPosition = GetMarkerConnectionPosition(cameraPosition, endPosition);
			// At t = 0 the line has zero length, at t = 1 it ends at endPosition, and at 0.5 it
			// stops halfway.
			endPosition = markerConnectionPosition + CalculateDeltaPosition(markerConnectionPosition, endPosition) * t;
			line.StartPoint = markerConnectionPosition;
			line.EndPoint = endPosition;
			line.DrawLine();
		}
	}

	protected override void DrawOffsetGizmos()
	{
		base.DrawOffsetGizmos();
		if (MarkerPivotTransform != null)
		{
			DrawHandle(MarkerPivotTransform.position);
			Gizmos.color = Color.yellow;
			Gizmos.DrawLine(transform.position, MarkerPivotTransform.position);
		}
	}
}
