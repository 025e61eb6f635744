/*
 * Sets the color of the Graphic on the same object, at Start, also in edit mode, and on demand
 * from the component's context menu. Subclasses choose the color by overriding GetColor, which
 * returns magenta here.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent (typeof (UnityEngine.UI.Graphic))]
[DisallowMultipleComponent]
[ExecuteInEditMode]
public class UIGraphicColor : MonoBehaviour
{
	public static readonly Color ColorUIRed = GetRGBColor (235, 0, 0);
	public static readonly Color ColorUIWhite = GetRGBColor (255, 255, 255);
	public static readonly Color ColorUIDarkGrey = GetRGBColor (81, 81, 81);
	public static readonly Color ColorUILightGrey = GetRGBColor (200, 200, 200);

	public void Start()
	{
		SetColorToComponent();
	}

	[ContextMenu("Set Color to Component")]
	protected void SetColorToComponent()
	{
		Graphic graphic = GetComponent<Graphic> ();
		graphic.color = GetColor ();
	}

	protected virtual Color GetColor()
	{
		return StaticColor();
	}

	public static Color StaticColor()
	{
		return Color.magenta;
	}

	public static Color GetRGBColor (byte r, byte g, byte b)
	{
		// Maps 0–255 channels to Unity's 0–1 range with alpha 1, e.g. 235 becomes about 0.92.
		return new Color (r / 255f, g / 255f, b / 255f);
	}
}
