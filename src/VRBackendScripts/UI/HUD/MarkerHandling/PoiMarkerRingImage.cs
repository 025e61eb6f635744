/*
 * Shows the ring as a UI Image, toggling its enabled flag and fading its alpha with a DOTween
 * tween.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PoiMarkerRingImage : PoiMarkerRing
{
	protected Image _markerImage;

	protected Image MarkerImage
	{
		get
		{
			if (_markerImage == null)
			{
				_markerImage = Marker.GetComponent<Image>();
			}
			return _markerImage;
		}
	}

	protected override void EnableMarker()
	{
		MarkerImage.enabled = true;
	}

	protected override void DisableMarker()
	{
		MarkerImage.enabled = false;
	}

	protected override Tween DoFadeMarker(float from, float to, float duration)
	{
		// ChangeStartValue makes the fade begin at the given alpha instead of the image's current
		// one.
		Tween tween = MarkerImage.DOFade(to, duration).ChangeStartValue(from);
		tween.OnComplete(RestoreFadeMaterial);
		// Both callbacks set alpha back to 1, so a finished or killed fade leaves the image
		// opaque.
		tween.OnKill(RestoreFadeMaterial);
		return tween;
	}

	protected void RestoreFadeMaterial()
	{
		Color color = MarkerImage.color;
		color.a = 1f;
		MarkerImage.color = color;
	}
}
