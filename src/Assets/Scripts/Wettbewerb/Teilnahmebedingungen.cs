/*
 * Static terms panel whose back button and back action return to the entry form with a backward
 * transition.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Wettbewerb Panel statische Daten.
/// </summary>
public class Teilnahmebedingungen : PanelBase {
    public Button BackButton;

    protected override void Start () {
        base.Start();
        BackButton.onClick.AddListener(GoToTeilnahmeFormular);
	}

	public override void BackPressed() {
		base.BackPressed();
		BackButton.onClick.Invoke();
	}

	void GoToTeilnahmeFormular() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("TeilnahmeFormular");
	}
}
