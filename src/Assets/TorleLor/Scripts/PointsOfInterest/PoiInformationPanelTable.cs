/*
 * Abstract base for the race tables. It holds inspector-assigned labels, sliders and path
 * progressions, and leaves the open and close hooks and tweens empty. Each lerp update runs the
 * base panel update first, then the subclass's LerpUpdateTable.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Used for Start & Finish in the menu bg level.
/// </summary>
public abstract class PoiInformationPanelTable : PoiInformationPanel
{
	public VRPathProgressionDirector progressionDirector;
	public Text titleLabel;
	public Text infotext;

	public Text[] tracktimeTexts;
	public Slider[] trackProgressBars;
	public PathProgression[] pathProgressions;
	/// <summary>
	/// Holds one value per table row; subclasses fill it in Start.
	/// </summary>
	protected int[] DriveMinutes = new int[4];

	protected PoiInformationPanelTable() : base() { }

	protected override void OnOpenBegin()
	{
	}

	protected override void OnOpenEnded()
	{
	}

	protected override Tween GetOpenTween(float tweenTime)
	{
		return null;
	}

	protected override Tween GetCloseTween(float tweenTime)
	{
		return null;
	}

	protected override void LerpUpdatePanelWithLine(float t, bool withLine)
	{
		base.LerpUpdatePanelWithLine(t, withLine);
		LerpUpdateTable(t);
	}

	protected abstract void LerpUpdateTable(float t);
}
