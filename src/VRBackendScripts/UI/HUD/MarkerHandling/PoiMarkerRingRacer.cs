/*
 * Draws a white line from the marker down to its own position whenever the marker is not Shown.
 * The line is borrowed when leaving Shown and returned when Shown is reached again. Each of those
 * transitions grows or shrinks the line during its last 0.5 s.
 */
using DG.Tweening;
using UnityEngine;

public class PoiMarkerRingRacer : PoiMarkerRingImage
{
	protected VectrosityLine _lineToGround;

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
			// A line is borrowed only if none is held.
			_lineToGround = SingletonScene<VectrosityLineDispenser>.Instance.GiveWhiteShineThroughLine();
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

	protected override void CustomUpdate()
	{
		// The full line is redrawn every frame in every state; with no line held, LerpLineToGround
		// ignores the call.
		LerpLocalLineToGround(1f);
		base.CustomUpdate();
	}

	protected void LerpLocalLineToGround(float t)
	{
		Vector3 position = transform.position;
		LerpLineToGround(_lineToGround, position, t);
	}
}
