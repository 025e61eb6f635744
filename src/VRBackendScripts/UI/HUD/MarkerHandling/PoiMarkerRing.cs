using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public abstract class PoiMarkerRing : PoiMarkerBase
{
	protected const float MarkerHoverScale = 1.5f;

	protected const float MinMarkerScale = 0.002f;

	protected const float MaxMarkerScale = 0.008f;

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

	protected float _ringRadius = 4.68f;

	[SerializeField]
	protected float ColliderScaleFactor = DisableColliderScale;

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
				sequence.Join(MarkerTransform.DOScale(1.5f, 0.5f).ChangeStartValue(Vector3.one));
			}
			sequence.Join(DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence;
		}
		if (from == PoiMarkerState.Hover && to == PoiMarkerState.Idle)
		{
			Sequence sequence2 = DOTween.Sequence();
			if (_hideMarkerOnOpen)
			{
				sequence2.Join(MarkerTransform.DOScale(1f, 0.5f).ChangeStartValue(Vector3.one * 1.5f));
			}
			sequence2.Join(DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence2;
		}
		if (to == PoiMarkerState.Open)
		{
			Sequence sequence3 = DOTween.Sequence();
			if (from == PoiMarkerState.Hover)
			{
				sequence3.Join(MarkerTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one * 1.5f));
			}
			else if (_hideMarkerOnOpen)
			{
				sequence3.Join(MarkerTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one));
			}
			sequence3.Append(RingTransform.DOScale(1f, 0.25f).ChangeStartValue(Vector3.zero));
			sequence3.Insert(0f, DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence3;
		}
		if (from == PoiMarkerState.Open)
		{
			Sequence sequence4 = DOTween.Sequence();
			sequence4.Join(RingTransform.DOScale(0f, 0.25f).ChangeStartValue(Vector3.one));
			if (to == PoiMarkerState.Hover)
			{
				sequence4.Append(MarkerTransform.DOScale(1.5f, 0.25f).ChangeStartValue(Vector3.zero));
			}
			else if (_hideMarkerOnOpen)
			{
				sequence4.Append(MarkerTransform.DOScale(1f, 0.25f).ChangeStartValue(Vector3.zero));
			}
			sequence4.Insert(0f, DOVirtual.Float(1f, 1f, 0.5f, delegate(float t)
			{
				LerpUpdateMarker(t);
			}));
			return sequence4;
		}
		return null;
	}

	protected override void CustomUpdate()
	{
		if ((State == PoiMarkerState.Idle || State == PoiMarkerState.Hover || State == PoiMarkerState.Open) && !base.IsInTransition)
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
		if (LerpScaleMarker(MarkerPivotTransform, t, out float magnitude) && updateCollider)
		{
			float num = magnitude * ColliderScaleFactor;
			if (Mathf.Abs(num - _lastColliderScale) > 0.2f)
			{
				SetColliderScale(num);
			}
		}
	}

	protected bool LerpScaleMarker(Transform target, float t, out float magnitude)
	{
		Transform vRCameraTransform = VRCameraSingleton.GetVRCameraTransform();
		Vector3 position = vRCameraTransform.position;
		Vector3 position2 = target.position;
		Vector3 vector = position - position2;
		if (Vector3.Dot(vRCameraTransform.forward, vector) < 0f)
		{
			magnitude = vector.magnitude;
			float num = t;
			float num2 = 1f / magnitude;
			if (num2 < 0.002f)
			{
				num *= 0.002f / num2;
			}
			else if (num2 > 0.008f)
			{
				num *= 0.008f / num2;
			}
			target.localScale = new Vector3(num, num, num);
			target.LookAt(position);
			return true;
		}
		magnitude = 1f;
		return false;
	}

	protected virtual void SetColliderScale(float newColliderScale)
	{
		SphereCollider sphereCollider = SphereCollider;
		sphereCollider.radius = _colliderOriginalRadius * newColliderScale;
		sphereCollider.center = MarkerPivotTransform.localPosition + _colliderOrgiginalCenter * newColliderScale;
		_lastColliderScale = newColliderScale;
	}

	public override Vector3 GetMarkerConnectionPosition(Vector3 cameraPosition, Vector3 targetPosition)
	{
		Vector3 position = RingTransform.position;
		Vector3 lhs = cameraPosition - position;
		Debug.DrawLine(position, targetPosition, Color.yellow);
		Vector3 vector = targetPosition - position;
		Vector3 vector2 = Vector3.Project(vector, lhs);
		Vector3 vector3 = Vector3.Project(vector, RingTransform.forward);
		Debug.DrawLine(position, position + vector2, Color.blue);
		Debug.DrawLine(position, position + vector3, Color.cyan);
		Vector3 vector4 = vector - vector2;
		vector4.Normalize();
		vector4.Scale(RingTransform.localScale);
		vector4.Scale(MarkerPivotTransform.localScale);
		vector4 *= _ringRadius;
		Debug.DrawLine(position, position + vector4, Color.cyan);
		return position + vector4;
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
			Gizmos.DrawLine(base.transform.position, MarkerPivotTransform.position);
		}
	}
}
