/*
 * Shows the straight-line distance from the VR camera to the marker. The text is grown with a
 * horizontal scale tween when the panel opens, and OnOpenEnded disables it and collapses it to
 * zero width.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PoiInformationPanelNav : PoiInformationPanel
{
	public Text distanceText;

	public override void Init(PoiMarkerBase poiMarkerBase)
	{
		base.Init(poiMarkerBase);
		// The panel starts hidden, with the text disabled and at zero width, so only the open
		// tween brings it back.
		OnOpenEnded();
	}

	protected override void OnOpenBegin()
	{
		distanceText.enabled = true; // needed to update the text
	}

	protected override void OnOpenEnded()
	{
		distanceText.enabled = false;
		distanceText.transform.localScale = new Vector3(0f, 1f, 1f);
	}

	protected override Tween GetOpenTween(float tweenTime)
	{
		return distanceText.transform.DOScaleX(1f, tweenTime);
	}

	protected override Tween GetCloseTween(float tweenTime)
	{
		return distanceText.transform.DOScaleX(0f, tweenTime);
	}

	protected override void LerpUpdatePanelWithLine(float t, bool withLine)
	{
		base.LerpUpdatePanelWithLine(t, withLine);
		UpdateDistanceText();
	}

	protected void UpdateDistanceText()
	{
		// The distance is in Unity metres and is recomputed on every lerp update, so it follows
		// camera movement; the formatter turns it into kilometres.
		float distance = (_poiMarkerBase.transform.position - VRCameraSingleton.GetVRCameraTransform().position).magnitude;
		distanceText.text = UnitStrings.GetFormattedKilometersFromUnityM(distance);
	}
}
