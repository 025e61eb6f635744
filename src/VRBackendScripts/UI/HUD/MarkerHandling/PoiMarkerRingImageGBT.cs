/*
 * Adds a ground marker image and a line, both shown only while the marker is Open. On entering
 * Open it notifies EnvironementControl and borrows a line colored from poiInformation. The
 * transition tween grows the ground marker and the line together, and the closing tween reverses
 * this. After closing, the line goes back to the dispenser.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PoiMarkerRingImageGBT : PoiMarkerRingImage
{
	protected const float HeightOffset = 30f;

	protected VectrosityLine _lineToGround;

	public Image groundMarker;

	public override void Init()
	{
		base.Init();
		// With radius 0, the line starts at the ring center.
		_ringRadius = 0f;
		groundMarker.transform.localScale = Vector3.zero;
		groundMarker.enabled = false;
	}

	public override void OnStateChangeStarted(PoiMarkerState from, PoiMarkerState to)
	{
		base.OnStateChangeStarted(from, to);
		if (to == PoiMarkerState.Open)
		{
			EnvironementControl.OnGBTPoiOpen(poiId);
			groundMarker.enabled = true;
			// A line is borrowed only if none is held, and it starts at zero length until the
			// tween grows it.
			if (_lineToGround == null)
			{
				_lineToGround = SingletonScene<VectrosityLineDispenser>.Instance.GiveStandardLine();
				_lineToGround.LineColor = poiInformation.lineColor;
				LerpLocalLineToGround(0f);
			}
		}
	}

	public override void OnStateChangeEnded(PoiMarkerState from, PoiMarkerState to)
	{
		base.OnStateChangeEnded(from, to);
		if (from == PoiMarkerState.Open)
		{
			EnvironementControl.OnGBTPoiClosing(poiId);
			groundMarker.transform.localScale = Vector3.zero;
			groundMarker.enabled = false;
			if (_lineToGround != null)
			{
				// The line goes back to the dispenser and is cleared, so the next opening borrows
				// a fresh one.
				SingletonScene<VectrosityLineDispenser>.Instance.TakeBackLine(_lineToGround);
				_lineToGround = null;
			}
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
			if (to == PoiMarkerState.Open)
			{
				// The base opening sequence lasts 0.5 s, so insertAt is 0 and both tweens run
				// alongside it; the clamp keeps shorter tweens from getting a negative start.
				float insertAt = sequence.Duration() - 0.5f;
				if (insertAt < 0f)
				{
					insertAt = 0f;
				}
				sequence.Insert(insertAt, DOVirtual.Float(0f, 1f, 0.5f, delegate(float t)
				{
					LerpUpdateGroundMarker(t);
				}));
				sequence.Insert(insertAt, DOVirtual.Float(0f, 1f, 0.5f, delegate(float t)
				{
					LerpLocalLineToGround(t);
				}));
			}
			else if (from == PoiMarkerState.Open)
			{
				float insertAt = sequence.Duration() - 0.5f;
				if (insertAt < 0f)
				{
					insertAt = 0f;
				}
				sequence.Insert(insertAt, DOVirtual.Float(1f, 0f, 0.5f, delegate(float t)
				{
					LerpUpdateGroundMarker(t);
				}));
				sequence.Insert(insertAt, DOVirtual.Float(1f, 0f, 0.5f, delegate(float t)
				{
					LerpLocalLineToGround(t);
				}));
			}
			tween = sequence;
		}
		return tween;
	}

	protected void LerpUpdateGroundMarker(float t)
	{
		float magnitude = 0f;
		LerpScaleMarker(groundMarker.transform, t, out magnitude);
	}

	protected void LerpLocalLineToGround(float t)
	{
		Vector3 position = transform.position;
		LerpLineToGround(_lineToGround, position, t);
	}

	protected override void LerpUpdateMarker(float t, bool updateCollider)
	{
		base.LerpUpdateMarker(t, updateCollider);
		// While Open, the full line is redrawn on each update so it follows the marker.
		if (State == PoiMarkerState.Open)
		{
			LerpLocalLineToGround(1f);
		}
	}
}
