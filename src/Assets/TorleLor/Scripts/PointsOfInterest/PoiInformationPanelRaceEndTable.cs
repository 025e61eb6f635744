/*
 * Fills a four-row finish table on each lerp update. Each slider mirrors its path's progress, and
 * each time text shows a localized still-running message until progress reaches 1, then that row's
 * fixed drive time.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// after the race ends
/// </summary>
public class PoiInformationPanelRaceEndTable : PoiInformationPanelTable
{
	public PoiInformationPanelRaceEndTable() : base() { }

	protected void Start()
	{
		DriveMinutes[0] = 22;
		DriveMinutes[1] = 75;
		DriveMinutes[2] = 60;
		DriveMinutes[3] = 90;
	}

	protected override void LerpUpdateTable(float t)
	{
		for (int i = 0; i < 4; i++)
		{
			trackProgressBars[i].value = pathProgressions[i].Progress;
			if (pathProgressions[i].Progress < 1f)
			{
				tracktimeTexts[i].text = BFLocalization.GetText(LanguageKeys.RACE_FINISH_STILL_RUNNING, BFLocalization.TextTransform.None);
			}
			else
			{
				tracktimeTexts[i].text = UnitStrings.GetFormattedDriveTimeString(DriveMinutes[i]);
			}
		}
	}
}
