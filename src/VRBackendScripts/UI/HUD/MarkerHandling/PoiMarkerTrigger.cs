/*
 * Works like a ring marker with a white line to the ground, plus optional start features
 * controlled by useSpecialStartFeatures. The first button press sends Message to the active
 * MessageTargets. Closing is refused until AllowClosing is called. After EnableLiftPoi, the next
 * close from Open moves the object to finalYPosition.
 */
using DG.Tweening;
using UnityEngine;

public class PoiMarkerTrigger : PoiMarkerRingImage
{
	public bool useSpecialStartFeatures = true;

	public float finalYPosition;

	public GameObject[] MessageTargets;

	public string Message;

	public bool ThisAsParameter;

	protected VectrosityLine _lineToGround;

	private bool _liftAllowed;

	private bool _closeAllowed;

	private bool _messageSent;

	public void AllowClosing()
	{
		_closeAllowed = true;
	}

	public void EnableLiftPoi()
	{
		_liftAllowed = true;
	}

	public override void Init()
	{
		base.Init();
		_ringRadius = 0f;
	}

	public override void OnStateChangeStarted(PoiMarkerState from, PoiMarkerState to)
	{
		base.OnStateChangeStarted(from, to);
		if (from == PoiMarkerState.Shown && _lineToGround == null)
		{
			_lineToGround = SingletonScene<VectrosityLineDispenser>.Instance.GiveStandardLine();
			_lineToGround.LineColor = Color.white;
			LerpLocalLineToGround(0f);
		}
	}

	public override void OnStateChangeEnded(PoiMarkerState from, PoiMarkerState to)
	{
		base.OnStateChangeEnded(from, to);
		if (to == PoiMarkerState.Shown && _lineToGround != null)
		{
			SingletonScene<VectrosityLineDispenser>.Instance.TakeBackLine(_lineToGround);
			_lineToGround = null;
		}
		// The lift runs once; EnableLiftPoi must be called again for another lift, and it takes 1
		// s.
		if (useSpecialStartFeatures && _liftAllowed && from == PoiMarkerState.Open)
		{
			transform.DOLocalMoveY(finalYPosition, 1f).Play();
			_liftAllowed = false;
		}
	}

	public override Tween InitTween(PoiMarkerState from, PoiMarkerState to)
	{
		Tween tween = base.InitTween(from, to);
		if (tween != null)
		{
			Sequence sequence = null;
			if (!(tween is Sequence))
			{
				sequence = DOTween.Sequence();
				sequence.Append(tween);
				tween = sequence;
			}
			else
			{
				sequence = tween as Sequence;
			}
			if (from == PoiMarkerState.Shown)
			{
				float insertAt = sequence.Duration() - 0.5f;
				if (insertAt < 0f)
				{
					insertAt = 0f;
				}
				sequence.Insert(insertAt, DOVirtual.Float(0f, 1f, 0.5f, delegate(float t)
				{
					LerpLocalLineToGround(t);
				}));
			}
			else if (to == PoiMarkerState.Shown)
			{
				float insertAt = sequence.Duration() - 0.5f;
				if (insertAt < 0f)
				{
					insertAt = 0f;
				}
				sequence.Insert(insertAt, DOVirtual.Float(1f, 0f, 0.5f, delegate(float t)
				{
					LerpLocalLineToGround(t);
				}));
			}
			tween = sequence;
		}
		return tween;
	}

	protected void LerpLocalLineToGround(float t)
	{
		Vector3 position = transform.position;
		// The line ends on the world plane y = 0 under the marker.
		position.y = 0f;
		LerpLineToGround(_lineToGround, position, t);
	}

	protected override void LerpUpdateMarker(float t, bool updateCollider)
	{
		base.LerpUpdateMarker(t, updateCollider);
		// The full line is redrawn in every state except Shown, when it has been returned or is
		// shrinking.
		if (State != PoiMarkerState.Shown)
		{
			LerpLocalLineToGround(1f);
		}
	}

	protected override bool OnButtonDownSave()
	{
		// Messages go out only on the first press; inactive or null targets are skipped, but the
		// message still counts as sent.
		if (useSpecialStartFeatures && !_messageSent)
		{
			foreach (GameObject target in MessageTargets)
			{
				if (target != null && target.activeSelf)
				{
					if (ThisAsParameter)
					{
						target.SendMessage(Message, this);
					}
					else
					{
						target.SendMessage(Message);
					}
				}
			}
			_messageSent = true;
		}
		return base.OnButtonDownSave();
	}

	protected override bool CloseRequest()
	{
		if (useSpecialStartFeatures)
		{
			// Close requests fail until AllowClosing has been called.
			if (_closeAllowed)
			{
				return base.CloseRequest();
			}
			return false;
		}
		return base.CloseRequest();
	}
}
