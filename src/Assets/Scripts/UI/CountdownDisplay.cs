/*
 * Counts down to BrararixData.OpeningTime, which Start reads once, and writes two-digit day, hour,
 * minute and second labels each fixed step. Once the time has passed, it moves the flavour text up
 * and deactivates this object, which stops the updates. Start also picks one of four flavour texts
 * at random.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class CountdownDisplay : MonoBehaviour {

	public Text DaysLabel;
	public Text HoursLabel;
	public Text MinuteLabel;
	public Text SecondsLabel;
	public Text FlavourText;

	private DateTime OpeningTime;
	private TimeSpan timeLeft;
	private TimeSpan Zero = new TimeSpan(0, 0, 0, 0);

	// Use this for initialization
	void Start ()
	{
		OpeningTime = BrararixData.OpeningTime;

		SetRandomizedFlavourText ();
	}

	public void SetRandomizedFlavourText ()
	{
		// The int Range excludes its max, so 0 to 3 covers the four flavour keys.
		int flavour = UnityEngine.Random.Range (0,4);
		if(flavour == 0)
		{
			FlavourText.text = BFLocalization.GetText(LanguageKeys.MENU_TEXT_FLAVOR_1);
		} else if(flavour == 1)
		{
			FlavourText.text = BFLocalization.GetText(LanguageKeys.MENU_TEXT_FLAVOR_2);
		} else if(flavour == 2)
		{
			FlavourText.text = BFLocalization.GetText(LanguageKeys.MENU_TEXT_FLAVOR_3);
		} else if(flavour == 3)
		{
			FlavourText.text = BFLocalization.GetText(LanguageKeys.MENU_TEXT_FLAVOR_4);
		}
	}

	void FixedUpdate ()
	{
		timeLeft = OpeningTime - DateTime.Now;
		if (timeLeft.CompareTo (Zero) <= 0)
		{
			var rect = GetComponent<RectTransform>();
			if (rect)
			{
				// Moves the flavour text up by half this object's height: a 100-unit-tall rect
				// adds 50 to y.
				FlavourText.rectTransform.anchoredPosition = new Vector2(
					FlavourText.rectTransform.anchoredPosition.x,
					FlavourText.rectTransform.anchoredPosition.y + rect.rect.height / 2);
			}
			gameObject.SetActive(false);
		}
		else
		{
			// These are components of the span, so 1 day 4 hours 5 minutes shows 01, 04, 05.
			DaysLabel.text = timeLeft.Days.ToString ("00");
			HoursLabel.text = timeLeft.Hours.ToString ("00");
			MinuteLabel.text = timeLeft.Minutes.ToString ("00");
			SecondsLabel.text = timeLeft.Seconds.ToString ("00");
		}
	}
}
