/*
 * Fades the attached Image to 0.4 or zero alpha over 0.3 unscaled seconds, catching raycasts only
 * while shown; Awake caches the Image.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vignette : MonoBehaviour
{
	private Image vignetteImage;

	public void Awake()
	{
		vignetteImage = GetComponent<Image>();
	}

	public void Show()
	{
		vignetteImage.CrossFadeAlpha(0.4f, 0.3f, true);
		vignetteImage.raycastTarget = true;
	}

	public void Hide()
	{
		vignetteImage.CrossFadeAlpha(0.0f, 0.3f, true);
		vignetteImage.raycastTarget = false;
	}
}
