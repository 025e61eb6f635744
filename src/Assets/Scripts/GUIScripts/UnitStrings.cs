/*
 * Static formatters that turn numbers into display strings followed by localized unit labels from
 * BFLocalization. Numbers use the current culture's formatting. Where NONBREAKABLE_SPACE is used,
 * it keeps a number and its unit on one line.
 */
using UnityEngine;
using System;
using System.Text;
using Lorrerel.Engine.MathUtils;

public class UnitStrings
{
	const string NONBREAKABLE_SPACE = "\u00A0";

	/// <summary>
	/// Get a distance string for a distance given in millimeters
	/// </summary>
	/// <example>
	/// 1 000 000 = 1km
	/// 1 200 000 = 1km 200m
	/// 1 500 000 = 1km 500m
	/// 
	/// 110 000 = 110 m
	/// 
	/// 1 000 = 1 m
	/// </example>
	/// <returns>The distance string.</returns>
	public static string GetFormattedDistanceString(int millimeters, bool hideZeros = true, bool showTrailingZeros = false)
	{
		// Splits into whole km, m and mm. Example: 1 200 000 gives km 1, m 200, mm 0. With default
		// flags this prints 1 and the km unit, a space, then 200 and the m unit; the zero mm part
		// is left out.
		var km = millimeters / 1000000;
		var m = (millimeters - km * 1000000) / 1000;
		var mm = millimeters - (km * 1000000 + m * 1000);

		StringBuilder fullString = new StringBuilder ();

		if (km > 0 || !hideZeros)
		{
			fullString.Append (km);
			fullString.Append (BFLocalization.GetText (LanguageKeys.UNIT_KM));
		}

		// showTrailingZeros prints a zero metre part after nonzero km; hideZeros false prints
		// every part.
		if (m > 0 || (km > 0 && showTrailingZeros) ||!hideZeros)
		{
			if (fullString.Length > 0)
			{
				fullString.Append (' ');
			}
			fullString.Append (m);
			fullString.Append (BFLocalization.GetText (LanguageKeys.UNIT_M));
		}

		// The last condition guarantees some output for zero: 0 prints as 0 with the mm unit.
		if (mm > 0 || ((m>0 || km >0) && showTrailingZeros) || fullString.Length < 1)
		{
			if (fullString.Length > 0)
			{
				fullString.Append (' ');
			}
			fullString.Append (mm);
			fullString.Append (BFLocalization.GetText (LanguageKeys.UNIT_MM));
		}

		return fullString.ToString ();
	}

	/// <summary>
	/// Get a seconds string for a number of seconds.
	/// </summary>
	/// <param name="seconds">Seconds.</param>
	public static string GetFormattedSecondsString(float seconds)
	{
		StringBuilder sb = new StringBuilder ();

		// "0.#" keeps at most one decimal and drops a zero one: 2 prints as 2, 2.5 as 2.5.
		sb.Append (String.Format ("{0:0.#}", seconds));
		sb.Append (BFLocalization.GetText (LanguageKeys.UNITY_S));
		return sb.ToString ();
	}

	public static string GetFormattedDriveTimeString(int totalMinutes)
	{
		StringBuilder sb = new StringBuilder();

		// Example: 135 gives 2 hours and 15 minutes; minutes are not zero-padded, so 62 gives 1
		// and 2.
		int h = totalMinutes / 60;
		int min = totalMinutes % 60;
		sb.Append(h);
		sb.Append(NONBREAKABLE_SPACE);
		sb.Append (BFLocalization.GetText (LanguageKeys.UNIT_HOUR_SHORT));
		sb.Append(NONBREAKABLE_SPACE);
		sb.Append(min);
		sb.Append(NONBREAKABLE_SPACE);
		sb.Append (BFLocalization.GetText (LanguageKeys.UNIT_MIN_SHORT));

		return sb.ToString ();
	}

	public static string GetFormattedSpeedString(float mmPerSecond)
	{
		StringBuilder sb = new StringBuilder (mmPerSecond.ToString ("F1"));
		sb.Append (BFLocalization.GetText (LanguageKeys.UNIT_MMPS));

		return sb.ToString ();
	}

	public static string GetFormattedMetersAboveSeaLevel(float metersAboveSea)
	{
		StringBuilder sb = new StringBuilder (metersAboveSea.ToString ("F0"));
		sb.Append (NONBREAKABLE_SPACE);
		sb.Append (BFLocalization.GetText (LanguageKeys.UNIT_MASL));
		return sb.ToString ();
	}

	public static string GetFormattedKilometersFromKMFloat(float kilometers)
	{
		return string.Format("{0:0.#}{1}{2}", kilometers, NONBREAKABLE_SPACE, BFLocalization.GetText (LanguageKeys.UNIT_KM));

	}

	public static string GetFormattedKilometersFromUnityM(float distanceUnityM)
	{
		// The value is converted by GeoMath.UnitytoLV03, divided by 1000 and always shown with one
		// decimal.
		var lv03m = GeoMath.UnitytoLV03(distanceUnityM);
		var distanceKm = lv03m / 1000.0f;

		return string.Format("{0:0.0}{1}{2}", distanceKm, NONBREAKABLE_SPACE, BFLocalization.GetText (LanguageKeys.UNIT_KM));

	}

	public static string GetPriceString(int price)
	{
		StringBuilder sb = new StringBuilder();
		sb.Append(price);
		// Inserts an apostrophe every three digits from the right, skipping position 0. For
		// 1234567, marks go in at 4 and then at 1, giving 1'234'567, and then ".–" is appended.
		for(int i = sb.Length - 3; i >=0; i -= 3)
		{
			if (i != 0)
			{
				sb.Insert(i, "'");
			}
		}
		sb.Append(".–");

		return sb.ToString();
	}
}
