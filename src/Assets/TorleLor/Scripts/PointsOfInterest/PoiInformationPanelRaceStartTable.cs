/*
 * Runs a countdown above a four-row progress table, then fades the label out and fades the hidden
 * content in. Every update also sets each slider from its path's progress and shows a
 * still-running text or the fixed drive time.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Progression table, before race completion (& end of countdown).
/// </summary>
public class PoiInformationPanelRaceStartTable : PoiInformationPanelTable
{
	public Text countdownLabel;
	public CanvasGroup hideForCountdown;

	private float countdown;

	public PoiInformationPanelRaceStartTable() : base() { }

	protected void Start()
	{
		DriveMinutes[0] = 22;
		DriveMinutes[1] = 75;
		DriveMinutes[2] = 60;
		DriveMinutes[3] = 90;

		// The content starts invisible and inactive; the sequence after the countdown activates it
		// and fades its alpha to 1.
		hideForCountdown.alpha = 0f;
		hideForCountdown.gameObject.SetActive(false);

		countdown = progressionDirector.StartDelaySeconds;
	}

	protected override void LerpUpdateTable(float t)
	{
		if (countdown > 0f)
		{
			countdown -= Time.deltaTime;
			// The clamp stops a frame that overshoots from showing -1: a countdown of -0.6 rounds
			// to -1 and shows 0, and 2.6 shows 3.
			countdownLabel.text = Mathf.Max(0, Mathf.RoundToInt(countdown)).ToString();

			// This fires once, because afterwards the countdown stays at or below zero and the
			// outer check skips it.
			if (countdown <= 0f)
			{
				Sequence seq = DOTween.Sequence();
				seq.Append(countdownLabel.DOFade(0f, 0.5f));
				seq.AppendCallback(() =>
				{
					hideForCountdown.gameObject.SetActive(true);
					countdownLabel.gameObject.SetActive(false);
				});
				seq.Append(hideForCountdown.DOFade(1f, MaxPanelDistanceToCameraRatio));
				seq.Play();
			}
		}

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
