using UnityEngine;
using UnityEngine.UI;

public class TextSizeSmall : Textsizer {

	protected override int GetSize()
	{
		return 46;
	}
	// Use this for initialization
	void Start () {
		SetTextSize();
	}
}
