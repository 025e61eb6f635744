/*
 * Hides its GameObject at start unless the screen's width-to-height ratio compares to a target
 * ratio in the way includeValue asks. Start maps aspectRatio to a target number and measures the
 * screen. It then classifies the difference as equal within delta, wider or narrower, and checks
 * that class against includeValue. The test runs once, and Update does nothing, so later screen
 * changes have no effect.
 */
using UnityEngine;

public class AspectRatioSelector : MonoBehaviour
{
	public enum AspectRatio
	{
		ASPECT_FULLHD_16_9,
		ASPECT_IPHONE_3_2,
		ASPECT_IPAD_4_3
	};

	public enum IncludeValue
	{
		WiderOrEqual,
		Wider,
		NarrowerOrEqual,
		Narrower
	};

	public AspectRatio aspectRatio;
	public IncludeValue includeValue;
	/// <summary>
	/// Tolerance on the ratio difference: with 0.01, a 1.77 screen still counts as equal to 16:9
	/// (1.7778).
	/// </summary>
	public float delta = 0.01f;

	// Use this for initialization
	void Start ()
	{

		double goalAspectRatio = 1; // setting default in case I forget to assign one

		switch (aspectRatio)
		{
			case AspectRatio.ASPECT_FULLHD_16_9:
				goalAspectRatio = 16.0 / 9;
				break;
			case AspectRatio.ASPECT_IPHONE_3_2:
				goalAspectRatio = 3.0 / 2;
				break;
			case AspectRatio.ASPECT_IPAD_4_3:
				goalAspectRatio = 4.0 / 3;
				break;
		}

		double screenRatio = (double)Screen.width / Screen.height;

		bool ratioMatches = true;
		// Exactly one of these three holds for any real difference. Example: 2048x1536 gives
		// 1.3333 against 16:9's 1.7778, a difference of -0.444, so it is narrower.
		bool sameRatio = System.Math.Abs (screenRatio - goalAspectRatio) <= delta;
		bool screenRatioIsWider = (screenRatio - goalAspectRatio) > delta;
		bool screenRatioIsNarrower = (screenRatio - goalAspectRatio) < -delta;

		switch (includeValue)
		{
			case IncludeValue.WiderOrEqual:
				if (sameRatio || screenRatioIsWider) {
					// leave ratioMatches true
				} else {
					ratioMatches = false;
				}
				break;
			case IncludeValue.Wider:
				if (screenRatioIsWider) {
					// leave ratioMatches true
				} else {
					ratioMatches = false;
				}
				break;
			case IncludeValue.NarrowerOrEqual:
				if (sameRatio || screenRatioIsNarrower) {
					// leave ratioMatches true
				} else {
					ratioMatches = false;
				}
				break;
			case IncludeValue.Narrower:
				if (screenRatioIsNarrower) {
					// leave ratioMatches true
				} else {
					ratioMatches = false;
				}
				break;
		}

		if (!ratioMatches)
		{
			gameObject.SetActive (false);
		}
	}

	// Update is called once per frame
	void Update ()
	{

	}

}
