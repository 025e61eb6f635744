using UnityEngine;

public static class BFDisplayHelper
{
	public const float TabletMinDiagonalInches = 7f;

	/// A tablet: a screen diagonal of 7 inches or more.
	public static bool IsTablet()
	{
		float w = Screen.width / Screen.dpi;
		float h = Screen.height / Screen.dpi;
		// Screen.dpi is 0 when unknown; such screens never count as tablets.
		return Screen.dpi > 0 && Mathf.Sqrt(w * w + h * h) >= TabletMinDiagonalInches;
	}
}
