/*
 * Supplies UIGraphicColor.ColorUIWhite through GetColor, also in edit mode.
 */
using UnityEngine;


[RequireComponent (typeof (UnityEngine.UI.Graphic))]
[ExecuteInEditMode]
public class ColorUIWhite : UIGraphicColor {

	protected override Color GetColor()
	{
		return UIGraphicColor.ColorUIWhite;
	}
}
