/*
 * Shows a localized title and body for the marker, each looked up by adding the marker's poiId to
 * a key prefix and casting the result to TextKey.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PoiInformationPanelText : PoiInformationPanel
{
	public Text titleLabel;
	public Text infotext;

	public override void Init(PoiMarkerBase poiMarkerBase)
	{
		base.Init(poiMarkerBase);
		// For poiId 3, the key is POI_TITLE_KEY_PREFIX + 3.
		titleLabel.text = BFLocalization.GetText((TextKey)(POI_TITLE_KEY_PREFIX + _poiMarkerBase.poiId), BFLocalization.TextTransform.None);
		infotext.text = BFLocalization.GetText((TextKey)(POI_TEXT_KEY_PREFIX + _poiMarkerBase.poiId), BFLocalization.TextTransform.None);
	}

	protected override void OnOpenBegin()
	{
		titleLabel.enabled = true; // needed to update the text
		infotext.enabled = true; // needed to update the text
	}

	protected override void OnOpenEnded()
	{
		// OnOpenBegin re-enables both labels before the panel opens again.
		titleLabel.enabled = false;
		infotext.enabled = false;
	}

	protected override Tween GetOpenTween(float tweenTime)
	{
		return null;
	}

	protected override Tween GetCloseTween(float tweenTime)
	{
		return null;
	}
}
