/*
 * Sets the attached Text's font size to 65 in Start, including edit mode.
 */
using UnityEngine;
using UnityEngine.UI;

[ExecuteInEditMode]
public class TextSizeLarge : Textsizer {

	protected override int GetSize()
	{
		return 65;
	}

	// Use this for initialization
	void Start () {
		SetTextSize();
	}
}
