/*
 * Supplies UIGraphicColor.ColorUIDarkGrey through the GetColor override, also in edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (UnityEngine.UI.Graphic))]
[ExecuteInEditMode]
public class ColorUIDarkGrey : UIGraphicColor
{
	protected override Color GetColor()
	{
		return UIGraphicColor.ColorUIDarkGrey;
	}
}
