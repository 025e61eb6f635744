using UnityEngine;
using DG.Tweening;

/// <summary>
/// A marker's information panel: hidden until its marker opens; it then turns to the camera, grows, and a line joins it to the marker.
/// No Start of its own: the race tables declare one.
/// </summary>
public abstract class PoiInformationPanel : MonoBehaviour
{
	public const string POI_TITLE_KEY_PREFIX = "POI_TITLE_";
	public const string POI_TEXT_KEY_PREFIX = "POI_TEXT_";

	protected const float MaxPanelDistanceToCameraRatio = 1f;
	protected const float PanelTweenTime = 0.5f;

	public Color lineColor = Color.white;

	protected PoiMarkerBase _poiMarkerBase;

	private Vector3 _panelScale;
	private VectrosityLine _line;
	private Tween _tween;
	private bool _open;

	public virtual void Init(PoiMarkerBase poiMarkerBase)
	{
		_poiMarkerBase = poiMarkerBase;
		_panelScale = transform.localScale;
		gameObject.SetActive(false);
	}

	/// <summary>
	/// Shows the panel and plays its open tween.
	/// </summary>
	public void Open()
	{
		_open = true;
		gameObject.SetActive(true);
		VectrosityLineDispenser dispenser = SingletonScene<VectrosityLineDispenser>.Instance;
		if (_line == null && dispenser != null)
		{
			_line = dispenser.GiveStandardLine();
			_line.LineColor = lineColor;
		}
		OnOpenBegin();
		PlayTween(GetOpenTween(PanelTweenTime), 0f, 1f, null);
	}

	/// <summary>
	/// Plays the close tween, then hides the panel.
	/// </summary>
	public void Close()
	{
		_open = false;
		PlayTween(GetCloseTween(PanelTweenTime), 1f, 0f, () =>
		{
			OnOpenEnded();
			if (_line != null)
			{
				SingletonScene<VectrosityLineDispenser>.Instance.TakeBackLine(_line);
				_line = null;
			}
			gameObject.SetActive(false);
		});
	}

	private void PlayTween(Tween panelTween, float from, float to, TweenCallback done)
	{
		if (_tween != null)
		{
			_tween.Kill();
		}
		Sequence sequence = DOTween.Sequence();
		if (panelTween != null)
		{
			sequence.Join(panelTween);
		}
		sequence.Join(DOVirtual.Float(from, to, PanelTweenTime, delegate(float t)
		{
			LerpUpdatePanelWithLine(t, true);
		}));
		sequence.OnComplete(() =>
		{
			_tween = null;
			if (done != null)
			{
				done();
			}
		});
		sequence.Play();
		_tween = sequence;
	}

	private void Update()
	{
		if (_open && _tween == null)
		{
			LerpUpdatePanelWithLine(1f, true);
		}
	}

	protected abstract Tween GetOpenTween(float tweenTime);

	protected abstract Tween GetCloseTween(float tweenTime);

	protected abstract void OnOpenBegin();

	protected abstract void OnOpenEnded();

	/// <summary>
	/// Turns the panel to the camera around its virtual pivot, scales it by t, and draws the line from the marker to it.
	/// </summary>
	protected virtual void LerpUpdatePanelWithLine(float t, bool withLine)
	{
		Transform cameraTransform = VRCameraSingleton.GetVRCameraTransform();
		Vector3 up;
		Vector3 pivot = CalcVirtualPanelPivot(transform.position, cameraTransform, out up);
		Vector3 look = pivot - cameraTransform.position;
		if (look != Vector3.zero)
		{
			transform.rotation = Quaternion.LookRotation(look, up);
		}
		transform.localScale = _panelScale * t;
		if (withLine && _line != null)
		{
			_line.StartPoint = _poiMarkerBase.GetMarkerConnectionPosition(cameraTransform.position, transform.position);
			_line.EndPoint = Vector3.Lerp(_line.StartPoint, transform.position, t);
			_line.DrawLine();
		}
	}

	/// <summary>
	/// The point the panel turns about, and its up vector: by default the panel itself, upright to the camera
	/// and no farther than MaxPanelDistanceToCameraRatio times the marker's distance.
	/// </summary>
	protected virtual Vector3 CalcVirtualPanelPivot(Vector3 origin, Transform cameraTransform, out Vector3 up)
	{
		up = cameraTransform.up;
		Vector3 markerDelta = _poiMarkerBase.transform.position - cameraTransform.position;
		return cameraTransform.position + Vector3.ClampMagnitude(origin - cameraTransform.position, markerDelta.magnitude * MaxPanelDistanceToCameraRatio);
	}
}
