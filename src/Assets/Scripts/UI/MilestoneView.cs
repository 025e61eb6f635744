/*
 * Shows one milestone marker on the progress bar and moves it through three display states: not
 * yet reached (distance label), reached but unclaimed (reward button and pulsing reached
 * indicator), and claimed (claimed text). ProgressView calls Initialize once per loaded game and
 * then UpdateDistance on progress changes, and it sets IsActive on the next unreached milestone so
 * that its indicator pulses. Animations are iTween value tweens with names, so each can be stopped
 * on its own. Whenever this view opens or is clicked, it asks ProgressView to close the other
 * milestones' foldouts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MilestoneView : MonoBehaviour {
  public Image ReachedIndicator;
  public Image MilestoneIndicator;
  public Button MilestoneButton;
  [HideInInspector]
  public FoldoutMenu FoldoutMenu;
  public Text DistanceLable;
  public Text MilestoneText;
  public Text MilestoneTitle;
  public Button RewardButton;

  private bool _IsActive = false;
  /// <summary>
  /// The setter calls ActivateMilestone only when the value really changes, so assigning the same
  /// value again neither restarts nor stops the pulse tween.
  /// </summary>
  public bool IsActive {
    get { return _IsActive; }
    set {
      if (_IsActive != value) {
        _IsActive = value;
        ActivateMilestone();
      }
    }
  }

  public bool Reached;
  public bool RewardClaimed;
  public int AtProgress;

  public Color ActiveColor;
  public Color ReachedColor;
  [Range(0f, 5f)]
  public float MilestoneAnimationTime = 0.5f;
  [Range(1f, 2f)]
  public float MilestoneAnimationStrength = 1.25f;
  public iTween.EaseType MilestoneAnimationEasing;
  public iTween.LoopType MilestoneAnimationLoopType;
  [Range(0f, 5f)]
  public float ReachedAnimationTime = 0.5f;
  [Range(1f, 5f)]
  public float ReachedAnimationStrength = 1.5f;
  public iTween.EaseType ReachedAnimationEasing;
  public iTween.LoopType ReachedAnimationLoopType;
  [HideInInspector]
  public GameMilestone MilestoneModel;

  ProgressView ProgressView;

  RectTransform ReachedIndicatorRect;
  RectTransform MilestoneIndicatorRect;

  void Start() {
    FoldoutMenu = GetComponent<FoldoutMenu>();
    FoldoutMenu.OnlyCloseOnButtonClick = true;
    ReachedIndicatorRect = ReachedIndicator.GetComponent<RectTransform>();
    MilestoneIndicatorRect = MilestoneIndicator.GetComponent<RectTransform>();
    if (MilestoneButton == null) {
      MilestoneButton = GetComponent<Button>();
    }
    MilestoneButton.onClick.AddListener(OnMilestoneClick);
    RewardButton.onClick.AddListener(ClaimReward);
    // The localized prefix is read once here and reused for every distance update.
    DistanceLeftPrefix = BFLocalization.GetText(LanguageKeys.G_MILESTONE_TO_REACH, BFLocalization.TextTransform.None) + " ";
  }

  public void Initialize(ProgressView progressView, GameMilestone milestoneModle)
  {
    this.ProgressView = progressView;
    this.MilestoneModel = milestoneModle;
    this.AtProgress = milestoneModle.AtProgress;
    RewardClaimed = GameManager.Instance.GameCore.IsMilestoneClaimed(MilestoneModel);

    // Writes the backing field directly so Initialize never starts or stops the pulse tween;
    // ProgressView decides afterwards which milestone becomes active.
    _IsActive = false;

    RewardButton.GetComponentInChildren<Text>(true).text = UnitStrings.GetPriceString(milestoneModle.SuccessMoneyBonus);
    MilestoneIndicator.color = ActiveColor;
    ReachedIndicator.color = ReachedColor;

    // The state setters below get false, so a game loaded past this milestone shows the reached or
    // claimed look without animations.
    Reached = GameManager.Instance.GameCore.Progress.CurrentProgress >= AtProgress;
    if (Reached) {
      if (RewardClaimed)
        SetMilestoneToClaimed(false);
      else
        SetMilestoneToReached(false);
    }
    else {
      DistanceLable.gameObject.SetActive(true);
      MilestoneText.gameObject.SetActive(false);
      RewardButton.gameObject.SetActive(false);
    }
  }

  private void OnDestroy() {
    if (MilestoneButton != null)
      MilestoneButton.onClick.RemoveAllListeners();
    // Tweens are stopped only if Start cached the rects, because the stop path calls the scaling
    // callbacks that write to them.
    if (MilestoneIndicatorRect != null)
      AnimateMilestoneIndicator(false);
    if (ReachedIndicatorRect != null)
      AnimateReachedIndicator(false);
  }


  public void UpdateDistance(int currentProgress, bool enableAnimations = true) {
    // Below the milestone only the label changes; at or past it, MilestoneReached runs just once,
    // because Reached then stays true.
    if (currentProgress < AtProgress) {
      UpdateDistanceLable(currentProgress);
    }
    else if (!Reached) {
      MilestoneReached(enableAnimations);
    }
  }

  private string DistanceLeftPrefix;
  private int _tempProgress;
  private void UpdateDistanceLable(int currentProgress) {
    // Example: AtProgress 1000 and progress 750 give 250 left.
    _tempProgress = Mathf.Abs(currentProgress - AtProgress);
    DistanceLable.text = DistanceLeftPrefix + UnitStrings.GetFormattedDistanceString(_tempProgress);
  }

  private void MilestoneReached(bool enableAnimations = true) {
    Reached = true;
    // Turning IsActive off stops this marker's pulse; ProgressView activates the next unreached
    // milestone in its own update pass.
    IsActive = false;

    if (RewardClaimed) {
      SetMilestoneToClaimed(enableAnimations);
      CloseMenu();
    }
    else {
      SetMilestoneToReached(enableAnimations);

      //open foldout
      FoldoutMenu.OpenMenu();
      // Leaves only the newly reached, unclaimed milestone's foldout open.
      CloseOtherMilestoneMenus();
    }
  }

  private void ClaimReward() {
    SetMilestoneToClaimed(true);
    GameManager.Instance.GameCore.ClaimMilestone(MilestoneModel);
  }

  private void SetMilestoneToReached(bool enableAnimations = true) {
    DistanceLable.gameObject.SetActive(false);
    MilestoneText.gameObject.SetActive(true);
    MilestoneTitle.text = MilestoneModel.SuccessText;
    RewardButton.gameObject.SetActive(true);

    ReachedIndicator.color = ReachedColor;
    MilestoneIndicator.color = ActiveColor;

    // Starts the looping scale-and-fade pulse on the reached indicator; SetMilestoneToClaimed
    // stops it again.
    if (enableAnimations)
      AnimateReachedIndicator(true);
  }

  private void SetMilestoneToClaimed(bool enableAnimations = true) {
    DistanceLable.gameObject.SetActive(false);
    MilestoneText.gameObject.SetActive(true);
    MilestoneText.text = MilestoneModel.ClaimedText;
    RewardButton.gameObject.SetActive(false);
    
    // The claimed state paints the milestone indicator in ReachedColor, while
    // SetMilestoneToReached restores ActiveColor.
    MilestoneIndicator.color = ReachedColor;

    if (enableAnimations)
      AnimateReachedIndicator(false);
  }

  private void ActivateMilestone() {
    // On deactivation the color stays as it is; only the pulse stops and the scale returns to 1.
    if (_IsActive) {
      MilestoneIndicator.color = ActiveColor;
    }
    AnimateMilestoneIndicator(_IsActive);
  }

  private void AnimateReachedIndicator(bool animate) {
    if (animate) {
      // Tweens from scale 1 to ReachedAnimationStrength. The name lets StopByName end this tween
      // without touching the milestone tween on the same GameObject, and onupdate calls
      // ReachedIndicatorScaling by method name on each step.
      iTween.ValueTo(this.gameObject, iTween.Hash(
          "name", "AnimateReachedIndicator",
          "from", 1,
          "to", ReachedAnimationStrength,
          "time", ReachedAnimationTime,
          "easetype", ReachedAnimationEasing,
          "looptype", ReachedAnimationLoopType,
          "onupdate", "ReachedIndicatorScaling"));
    }
    else {
      iTween.StopByName(gameObject, "AnimateReachedIndicator");
      // After stopping, the indicator is reset to scale 1 and alpha 0.75.
      ReachedIndicatorScaling(1);
    }
  }

  private void ReachedIndicatorScaling(float newValue) {
    ReachedIndicatorRect.localScale = new Vector3(newValue, newValue, ReachedIndicatorRect.localScale.z);
    // Alpha falls as the scale grows: scale 1 gives alpha 0.75 and scale 1.5 gives 0.625, so the
    // indicator fades as it expands.
    ReachedIndicator.color = new Color(ReachedIndicator.color.r, ReachedIndicator.color.g, ReachedIndicator.color.b, 1f - 0.25f * newValue);
  }

  private void AnimateMilestoneIndicator(bool animate) {
    if (animate) {
      iTween.ValueTo(this.gameObject, iTween.Hash(
          "name", "AnimateMilestoneIndicator",
          "from", 1,
          "to", MilestoneAnimationStrength,
          "time", MilestoneAnimationTime,
          "easetype", MilestoneAnimationEasing,
          "looptype", MilestoneAnimationLoopType,
          "onupdate", "MilestoneIndicatorScaling"));
    }
    else {
      iTween.StopByName(gameObject, "AnimateMilestoneIndicator");
      MilestoneIndicatorScaling(1);
    }
  }

  private void MilestoneIndicatorScaling(float newValue) {
    MilestoneIndicatorRect.localScale = new Vector3(newValue, newValue, MilestoneIndicatorRect.localScale.z);
  }

  public void CloseMenu() {
    FoldoutMenu.CloseMenu();
  }

  void CloseOtherMilestoneMenus() {
    ProgressView.CloseOtherMilestoneMenus(this);
  }

  public void OnMilestoneClick() {
    CloseOtherMilestoneMenus();
  }

  [ContextMenu("JumpInFrontOfMilestone")]
  public void JumpInFrontOfMilestone() {
    // Keeps a 50-unit gap before the milestone: AtProgress 1000 at progress 800 gives a jump of
    // 150 and lands at 950; if progress is already within 50, nothing is added.
    int jumpDistance = this.AtProgress - GameManager.Instance.GameCore.Progress.CurrentProgress - 50;
    if (jumpDistance > 0) {
      GameManager.Instance.GameCore.Progress.AddProgress(ToolType.Pick, jumpDistance, true);
    }
  }
}
