/*
 * Holds fixed race distances and durations, key dates and localized links. GetWettbewerbDateString
 * formats a date in a culture picked from the current app language and stores it in a static field
 * shared by all calls.
 */
using UnityEngine;
using System;

public class BrararixData {

	public const float RaceRoadKilometers = 100;
	public const float RaceRoadTunnelKilometers = 80;
	public const float RaceRailTunnelKilometers = 90;
	public const float RaceBaseTunnelKilometers = 57;
	
	public const int RaceRoadMinutes = 90;
	public const int RaceRoadTunnelMinutes = 60;
	public const int RaceRailTunnelMinutes = 75;
	public const int RaceBaseTunnelMinutes = 22;

	private static DateTime[] _wettbewerbDates;
	public static DateTime[] WettbewerbDates
	{
		get{
			// Built on first read; later reads return the same array, so changes made by callers
			// persist.
			if(_wettbewerbDates == null)
				_wettbewerbDates = new DateTime[] {new DateTime(2016,4,20,23,59,59), new DateTime(2016,5,4,23,59,59), new DateTime(2016,5,18,23,59,59)};
			return _wettbewerbDates;
		}		
	}

	public static string GetWettbewerbDateString(DateTime date)
	{

        // Any exception while choosing falls back to de-CH; any other language keeps the culture
        // from the previous call.
        try {
		    switch (BFLocalization.CurrentLanguage()) 
		    {
		    case BFLocalization.Language.de:
			    cultureInfo = new System.Globalization.CultureInfo("de-CH");
			    break;
		    case BFLocalization.Language.en:
                cultureInfo = new System.Globalization.CultureInfo("en-US");
			    break;
		    case BFLocalization.Language.fr:
			    cultureInfo = new System.Globalization.CultureInfo("fr-CH");
			    break;
		    case BFLocalization.Language.it:
			    cultureInfo = new System.Globalization.CultureInfo("it-CH");
			    break;
		    }
        }
        catch {
            cultureInfo = new System.Globalization.CultureInfo("de-CH");
        }
		
		// Gives the day number, a dot, the full month name and a four-digit year in the culture's
		// language.
		return String.Format(cultureInfo, "{0:d. MMMM yyyy}", date);
	}

	public static DateTime OpeningTime
	{
		get{
			return new DateTime(2016,6,1,12,0,0);
		}
	}

	public static string BrararixHomepageURL
	{
		get{
			return BFLocalization.GetText(LanguageKeys.WEBSITE_MAIN_URL);
		}
	}
	
	public static string SRFVideoURL
	{
		get{
			return BFLocalization.GetText(LanguageKeys.VRSRF_URL);
		}
	}

	public static string BrararixVRInfoURL
	{
		get{
			return BFLocalization.GetText(LanguageKeys.VC_GET_CARDBOARD_URL);
		}
	}

    private static System.Globalization.CultureInfo cultureInfo;
}
