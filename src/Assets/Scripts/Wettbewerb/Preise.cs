/*
 * Prize panel for the contest: fills a localized template with the upcoming contest dates and
 * returns to WettbewerbHub on back.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


/// <summary>
/// Wettbewerb Panel die Zahlen auf die Datne sind dynamisch.
/// Siehe das Text-Feld "text" für wettbewerbsPreise
/// </summary>
public class Preise : PanelBase {
    public Button BackButton;
    
	public FormattedText wettbewerbsPreise;
	public string wettbewerbsPreiseKey;
	public BFLocalization.TextTransform textTransform;

    protected override void Start () {
        base.Start();
        SetText();
        BackButton.onClick.AddListener(GoToWettbewerbHub);
	}

	public override void BackPressed() {
		base.BackPressed();
		BackButton.onClick.Invoke();
	}

    void SetText() {
		// A whitespace-only key trims to empty and skips the update below.
		wettbewerbsPreiseKey = wettbewerbsPreiseKey.Trim();

		if (!string.IsNullOrEmpty(wettbewerbsPreiseKey) && wettbewerbsPreise != null) {
			string s = BFLocalization.GetText(new TextKey(wettbewerbsPreiseKey), textTransform);
			string dateString = string.Empty;

			DateTime now = DateTime.Now;
			// Only dates still in the future are listed, each wrapped in a p element; with dates
			// in March and June and now in April, only the June entry appears.
			foreach (DateTime wettDate in BrararixData.WettbewerbDates) {
				if (now < wettDate) {
					dateString += "<p>" + BrararixData.GetWettbewerbDateString(wettDate) + "</p>\n";
				}
			}

			// If every date has passed, a dash fills the slot instead.
			if (string.IsNullOrEmpty(dateString)) {
				dateString = "-";
			}

			// The localized text must contain {0}, which receives the date list.
			var dynText = string.Format(s, dateString);
			wettbewerbsPreise.text = dynText;
		}
	}

	void GoToWettbewerbHub() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("WettbewerbHub");
	}
}
