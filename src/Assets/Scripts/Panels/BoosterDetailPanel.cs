using UnityEngine;
using UnityEngine.UI;

public class BoosterDetailPanel : PanelBase {

    public Sprite[] toolIcons;
    public Sprite bankIcon;
    public Sprite progressIcon;

    public Button backButton;
    public Button toWebButton;

    public Transform logosParent;

    public ScrollRect scrollRect;

    public Image bottomScrollRectMask;

    public RawImage boosterImage;
    public FormattedText boosterText;
    public Image boosterEffectImage;
    public Text boosterEffectTitle;
    public Text boosterEffectText;
    public Text imageCopyrightText;

    /// <summary>
    /// Set by callers before opening and reset by GotoLast, so it affects only one return trip.
    /// </summary>
    public static bool GoBackToGameFlag = false;

    /// <summary>
    /// Shared selection read by OnPanelOpening and GotoWeb; when it is null, opening the panel
    /// leaves the previous contents in place.
    /// </summary>
    public static BoosterBase currentBooster = null;
    // Use this for initialization
    protected override void Start() {
        base.Start();
        backButton.onClick.AddListener(GotoLast);
        toWebButton.onClick.AddListener(GotoWeb);
    }

    public override void BackPressed() {
        base.BackPressed();
        backButton.onClick.Invoke();
    }

    private void GotoLast() {
        if (GoBackToGameFlag) {
            GoBackToGameFlag = false;
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("Game");
        }
        else {
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("BoosterInfoCollection");
        }
    }

    private void GotoWeb() {
        // The button is shown only when InfoURL is non-empty, so this opens the link of the
        // booster on display.
        Application.OpenURL(currentBooster.InfoURL);
    }

    public override void OnPanelOpening() {
        base.OnPanelOpening();
        if (currentBooster != null) {
            //hide btn
            bool insertWebBtn = !string.IsNullOrEmpty(currentBooster.InfoURL);
            toWebButton.gameObject.SetActive(insertWebBtn);

            //set copyright string
            imageCopyrightText.text = currentBooster.InfoImageCopyright;

            //set text
            boosterText.text = currentBooster.InfoText;
            boosterEffectTitle.text = currentBooster.EffectTitle;
            boosterEffectText.text = currentBooster.EffectText;

            //set logo

            //deactivate logo image tints, only single mode
            bool foundLogo = false;
            // At most one child stays visible: the first whose object name contains LogoName, and
            // all others, including later matches, are disabled. For example, LogoName "ab" with
            // children "ab_1" and "ab_2" shows only "ab_1".
            if (!string.IsNullOrEmpty(currentBooster.LogoName)) {
                foreach (Transform t in logosParent) {
                    if (!foundLogo && t.gameObject.name.Contains(currentBooster.LogoName)) {
                        foundLogo = true;
                        t.GetComponent<Image>().enabled = true;
                    }
                    else {
                        t.GetComponent<Image>().enabled = false;
                    }
                }
            }
            //disable all for multimode
            else {
                foreach (Transform t in logosParent) {
                    t.GetComponent<Image>().enabled = false;
                }
            }


            //set icon
            ToolEffectBoost teb = currentBooster as ToolEffectBoost;
            if (teb != null) {
                this.boosterEffectImage.overrideSprite = toolIcons[teb.AffectedToolIndex];
            }
            ToolCooldownBoost tcb = currentBooster as ToolCooldownBoost;
            if (tcb != null) {
                this.boosterEffectImage.overrideSprite = toolIcons[tcb.AffectedToolIndex];
            }
            BankLumpSumBoost blsb = currentBooster as BankLumpSumBoost;
            if (blsb != null) {
                this.boosterEffectImage.overrideSprite = bankIcon;
            }
            ProgressOnceBoost pob = currentBooster as ProgressOnceBoost;
            if (pob != null) {
                this.boosterEffectImage.overrideSprite = progressIcon;
            }

            //make some adoption for empty booster (booster with no url AND no logo)
            if (!insertWebBtn && !foundLogo) {
                bottomScrollRectMask.enabled = false;
                (scrollRect.transform as RectTransform).offsetMin = new Vector2((scrollRect.transform as RectTransform).offsetMin.x, 0);
            }
            else {
                bottomScrollRectMask.enabled = true;
                (scrollRect.transform as RectTransform).offsetMin = new Vector2((scrollRect.transform as RectTransform).offsetMin.x, 200);
            }
            // Resets the scroll to normalized position (1,1), the top, so each booster starts at
            // the beginning of its text.
            scrollRect.normalizedPosition = Vector2.one;


            // Loads by name from the ImageResources folder under Resources; if nothing is found,
            // Resources.Load returns null and the RawImage gets no texture.
            Texture2D boosterInfoImage = Resources.Load<Texture2D>("ImageResources/" + (currentBooster.InfoImageName));
            boosterImage.texture = boosterInfoImage;
        }
    }


}
