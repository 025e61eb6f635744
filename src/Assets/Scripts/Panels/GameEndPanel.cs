/*
 * Counts down ten full-screen taps to finish the game and reports the remaining count after each
 * tap to the game progress and the tunnel visuals. At zero the button stops listening, and a
 * coroutine run on the PanelManager waits, fades in a white overlay and opens "WettbewerbOverlay".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameEndPanel : PanelBase {

    public const int TotalClicksToEndGame = 10;
    private int clicksToGameEnd = TotalClicksToEndGame;

    public Button FullScreenButton;
    public Text clickCountdownText;


    public Image whiteFadeImage;
    [Range(1,30)]
    public float TimeUntilPanelFadesIn = 10.0f;
    [Range(0.5f, 4.0f)]
    public float WhiteFadeDuration = 1.0f;


    protected override void Start() {
        base.Start();

        FullScreenButton.onClick.AddListener(ClickForGameEnd);
        clicksToGameEnd = TotalClicksToEndGame;
    }

    public override void BackPressed() {
        base.BackPressed();
    }



    private void ClickForGameEnd() {
        // For example, the first tap drops 10 to 9 and shows "- 9 -", and the tenth reaches 0 and
        // starts the ending.
        clicksToGameEnd--;

        clickCountdownText.text = "- " + clicksToGameEnd + " -";

        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.CompleteManualGameEndProgress(clicksToGameEnd);

        TunnelManager.Instance.GameEndProgressHit(clicksToGameEnd, TotalClicksToEndGame);

        if (clicksToGameEnd <= 0) {
            clickCountdownText.text = string.Empty;
            FullScreenButton.onClick.RemoveListener(ClickForGameEnd);
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(WaitForGameEndAnimationAndProceed());
        }
    }

    private void WhiteFadeTweenUpdate(float v) {
        whiteFadeImage.color = new Color(1, 1, 1,v);

    }

    private IEnumerator WaitForGameEndAnimationAndProceed() {
        

        yield return new WaitForSeconds(TimeUntilPanelFadesIn);
        // Tweens alpha from 0 to 1 over WhiteFadeDuration and calls WhiteFadeTweenUpdate on each
        // step; the wait below matches that duration before the next panel opens.
        iTween.ValueTo(this.gameObject, iTween.Hash("name", "WhiteFadeAnim", "from", 0, "to", 1, "time", WhiteFadeDuration, "easetype", iTween.EaseType.easeOutCubic, "onupdate", "WhiteFadeTweenUpdate"));

        yield return new WaitForSeconds(WhiteFadeDuration);

        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("WettbewerbOverlay");
    }
}
