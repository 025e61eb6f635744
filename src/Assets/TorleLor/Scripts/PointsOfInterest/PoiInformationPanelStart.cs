using UnityEngine;
using DG.Tweening;

/// <summary>
/// Start marker info panel.
/// </summary>
public class PoiInformationPanelStart : PoiInformationPanel
{
	public override void Init(PoiMarkerBase poiMarkerBase)
	{
		base.Init(poiMarkerBase);
	}

	/// <summary>
	/// Determine the up vector for the info panel.
	/// 
	/// And while we're at it, just make the back of the panel straight up and down.
	/// </summary>
	protected override Vector3 CalcVirtualPanelPivot(Vector3 origin, Transform cameraTransform, out Vector3 up)
	{
		up = Vector3.up;
		return origin;
	}

	protected override Tween GetCloseTween(float tweenTime)
	{
		return null;
	}

	protected override Tween GetOpenTween(float tweenTime)
	{
		return null;
	}

	protected override void OnOpenBegin()
	{
	}

	protected override void OnOpenEnded()
	{
	}
}
