/*
 * Floating message explaining why the entry form cannot be opened; OK and back close the top
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WettbewerbNotYet : MessagePanel {
    public Button OKButton;

    public Text title;
    public Text message;

    protected override void Start() {
        base.Start();
        OKButton.onClick.AddListener(GoToWettbewerbHub);
    }

    public override void BackPressed() {
        base.BackPressed();
        OKButton.onClick.Invoke();
    }

    public override void Open(bool animated) {
        base.Open(animated);
        
        // Defaults to the not-yet text; the checks below override it in priority order: contest
        // over, not allowed to participate, already submitted.
        string title = string.Empty;
        string message = string.Empty;

        title = BFLocalization.GetText(LanguageKeys.WN_MESSAGE_TITLE, BFLocalization.TextTransform.None);
        message = BFLocalization.GetText(LanguageKeys.WN_MESSAGE, BFLocalization.TextTransform.None);

        if (ContestData.ContestOver) {
            title = BFLocalization.GetText(LanguageKeys.W_OVER_TITLE, BFLocalization.TextTransform.None);
            message = BFLocalization.GetText(LanguageKeys.W_OVER_TEXT, BFLocalization.TextTransform.None);
        } else if (!ContestData.CanParticipate) {
            title = BFLocalization.GetText(LanguageKeys.WN_MESSAGE_TITLE, BFLocalization.TextTransform.None);
            message = BFLocalization.GetText(LanguageKeys.WN_MESSAGE, BFLocalization.TextTransform.None);
        } else if (ContestData.State == ContestData.ContestState.SENT_OK) {
            title = BFLocalization.GetText(LanguageKeys.W_PARTICIPATED_TITLE, BFLocalization.TextTransform.None);
            // The participated text takes the pending-contest count as {0}, so with 2 pending
            // contests the 2 is filled in.
            message = string.Format(BFLocalization.GetText(LanguageKeys.W_PARTICIPATED_TEXT, BFLocalization.TextTransform.None), ContestData.NumberOfPendingContests);
        }

        // The qualifier is needed because the locals shadow the Text fields of the same names.
        this.title.text = title;
        this.message.text = message;
    }

    void GoToWettbewerbHub() {
        MonoBehaviourSingleton<PanelManager>.Instance.CloseTopPanel();
    }
}
