/*
 * Sets the attached Text's font size to 52 in Start, including edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TextSizeMedium1 : Textsizer {

	protected override int GetSize()
	{
		return 52;
	}
	// Use this for initialization
	void Start () {
		SetTextSize();
	}
}
