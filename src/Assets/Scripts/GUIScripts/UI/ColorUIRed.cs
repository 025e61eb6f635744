/*
 * Supplies UIGraphicColor.ColorUIRed through GetColor, also in edit mode.
 */
using UnityEngine;

[RequireComponent (typeof (UnityEngine.UI.Graphic))]
[ExecuteInEditMode]
public class ColorUIRed : UIGraphicColor {

	protected override Color GetColor()
	{
		return UIGraphicColor.ColorUIRed;
	}
}
