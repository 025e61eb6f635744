/*
 * Floating error message after a failed contest submission. It shows a form error text when the
 * state is INVALID_FORMDATA and a connection error text otherwise. Its abort button and back close
 * the top panel, returning to the form beneath.
 */
using UnityEngine;
using UnityEngine.UI;

public class WettbewerbNOK : MessagePanel {
    public Button AbortButton;
    public Text errorText;

    protected override void Start() {
        base.Start();
        AbortButton.onClick.AddListener(GoToTeilnahmeFormular);
    }

    public override void Open(bool animated) {
        base.Open(animated);
        if (ContestData.State == ContestData.ContestState.INVALID_FORMDATA) {
            errorText.text = BFLocalization.GetText(LanguageKeys.WNOK_MESSAGE_FORM, BFLocalization.TextTransform.None);
        } else {
            errorText.text = BFLocalization.GetText(LanguageKeys.WNOK_MESSAGE_CONNECTION, BFLocalization.TextTransform.None);
        }
    }

    public override void BackPressed() {
        base.BackPressed();
        AbortButton.onClick.Invoke();
    }

    void GoToTeilnahmeFormular() {
        MonoBehaviourSingleton<PanelManager>.Instance.CloseTopPanel();
    }
}
