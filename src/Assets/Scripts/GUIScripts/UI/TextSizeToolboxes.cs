using UnityEngine;
using UnityEngine.UI;

public class TextSizeToolboxes : Textsizer {

	protected override int GetSize()
	{
		return 35;
	}
	// Use this for initialization
	void Start () {
		SetTextSize();
	}
}
