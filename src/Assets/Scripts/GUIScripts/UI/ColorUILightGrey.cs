/*
 * Supplies UIGraphicColor.ColorUILightGrey through GetColor, also in edit mode.
 */
using UnityEngine;

[RequireComponent (typeof (UnityEngine.UI.Graphic))]
[ExecuteInEditMode]
public class ColorUILightGrey : UIGraphicColor {

	protected override Color GetColor()
	{
		return UIGraphicColor.ColorUILightGrey;
	}
}
