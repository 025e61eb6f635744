/*
 * Drives the progress HUD: a distance label, a progress bar, a speed label and the row of
 * MilestoneViews. It binds to the game model on GameModelLoaded and unbinds on GameModelUnloaded.
 * Between those two events, ProgressChanged refreshes the bar and the milestones. Update
 * recomputes the speed each frame from the tools' overall performance plus a smoothed rate of
 * recent manual clicks. After each milestone update, if no milestone is active, it activates the
 * first unreached one, and it keeps other milestone foldouts closed when one opens.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class ProgressView : MonoBehaviour {
  public Text progressLabel;
  public Text speedLabel;
  public Slider progressBar;

  public MilestoneView[] MilestoneViews;

  /// <summary>
  /// One manual effect: the Time.time at which it happened and the distance it added.
  /// </summary>
  private struct ManualClick {
    public float time;
    public int distance;

    public ManualClick(float time, int distance) {
      this.time = time;
      this.distance = distance;
    }
  }

  private Progress gameProgress;

  void Start() {
    GameManager.Instance.GameModelLoaded += HandleGameModelLoaded;
    GameManager.Instance.GameModelUnloaded += Instance_GameModelUnloaded;
  }

  void Instance_GameModelUnloaded(object sender, System.EventArgs e) {
    if (gameProgress != null) {
      gameProgress.ProgressChanged -= GameProgress_ProgressChanged;
      gameProgress = null;
    }
    GameManager gameManagerInstance = GameManager.Instance;
    if (gameManagerInstance != null && gameManagerInstance.GameCore != null && gameManagerInstance.GameCore.GameActionElements != null) {
      gameManagerInstance.GameCore.GameActionElements.DidManualEffect -= DidManualProgress;
    }

    // Clears the click history so clicks from the unloaded game do not count toward the next
    // game's speed.
    manualClicks.Clear();
  }

  void HandleGameModelLoaded(object s, System.EventArgs a) {
    gameProgress = GameManager.Instance.GameCore.Progress;

    UpdateVortriebView();
    UpdateProgressView();
    gameProgress.ProgressChanged += GameProgress_ProgressChanged;
    GameManager.Instance.GameCore.GameActionElements.DidManualEffect += DidManualProgress;

    InitializeMilestones();
    // Runs on the GameManager so the coroutine can start and keep polling even while this object
    // is inactive.
    GameManager.Instance.StartCoroutine(WaitForEnableToInitialUpdate());
  }

  void GameProgress_ProgressChanged(ToolType toolType, int change, bool isManual)
  {
    UpdateProgressView();
    // Milestone updates are skipped while the view is hidden. UpdateDistance compares against the
    // current progress, so the next visible update catches up on milestones passed in the
    // meantime.
    if (gameObject.activeSelf && gameObject.activeInHierarchy)
      UpdateMilestoneViews();
  }

  void Update()
  {
    if (GameManager.Instance.State == GameManager.GameState.Running || GameManager.Instance.State == GameManager.GameState.Ending) {
      UpdateVortriebView();
    }
  }

  float manualProgress = 0f;
  float manualProgressTimeWindow = 1f;
  List<ManualClick> manualClicks = new List<ManualClick>();

  void DidManualProgress(int amount)
  {
    manualClicks.Add(new ManualClick(Time.time, amount));
  }

  private void UpdateVortriebView()
  {
    float vortriebPerSecond = GameManager.Instance.GameCore.GameActionElements.OverallPerformance;

    // Start of the sliding one-second window.
    float currentTime = Time.time - manualProgressTimeWindow;

    int firstViableClick = 0;
    float distance = 0f;
    foreach (var click in manualClicks) {
      if (click.time < currentTime) {
        firstViableClick++;
        continue;
      }
      // Each click is weighted by how recent it is: a click at the window start counts 0 and one
      // made now counts fully, so 10 units clicked 0.25 s ago add 7.5.
      distance += click.distance * (click.time - currentTime) / manualProgressTimeWindow;
    }
    if (firstViableClick > 0) {
      // Clicks are appended in Time.time order, so expired ones sit at the front and this removes
      // exactly those.
      manualClicks.RemoveRange(0, firstViableClick);
    }
    distance = distance / manualProgressTimeWindow;

    // Exponential smoothing per frame: each frame moves 10% toward the new rate, so from 0 toward
    // a steady 20 the value goes 2, 3.8, 5.42.
    manualProgress = (9 * manualProgress + distance) / 10;
    vortriebPerSecond += manualProgress;

    speedLabel.text = string.Format("{0:F1} {1}", vortriebPerSecond, BFLocalization.GetText(LanguageKeys.UNIT_MMPS, BFLocalization.TextTransform.None));
  }

  private void UpdateProgressView()
  {
    progressLabel.text = UnitStrings.GetFormattedDistanceString(gameProgress.CurrentProgress, true, true);
    
    float currentProgress = gameProgress.CurrentProgress;

    // Zero or negative progress leaves the bar empty.
    if (currentProgress <= 0)
    {
      progressBar.value = 0;
    } else
    {
      float relativeProgress = currentProgress / Progress.TargetProgress;

      Canvas c = GetComponentInParent<Canvas>();
      if (c != null) {
        //fill bar is 1px less to left and right compared to the canvas the SliderView is in, add this 1px for the longest place in the game to map to the end of the progress bar
        RectTransform progressBarRect = progressBar.GetComponent<RectTransform>();
        float barWidth = progressBarRect.rect.width;
        float canvasWidth = c.pixelRect.width / c.scaleFactor;
        // Converts the bar width from canvas units to screen pixels and takes one pixel's share of
        // the bar. For example, a 500-unit bar on a 1000-unit canvas on a 2000-pixel-wide screen
        // is 1000 px, which gives 0.001.
        float minProgressPerPixel =  1 / (barWidth * Screen.width / canvasWidth);

        // As a result, any positive progress fills at least one pixel.
        progressBar.value = Mathf.Clamp(relativeProgress, minProgressPerPixel, 1f);
      }
      else {
        progressBar.value = relativeProgress;
      }
    }
  }

  private int _tempI;
  private void InitializeMilestones() {
    for(_tempI = 0; _tempI < MilestoneViews.Length; _tempI++) {
      // Views and milestone models are paired by index, so Milestones must have at least
      // MilestoneViews.Length entries.
      var model = GameManager.Instance.GameCore.Milestones[_tempI];
      MilestoneViews[_tempI].Initialize(this, model);
    }

    RectTransform milestoneRect;
    float offset = 0;
    for (_tempI = 0; _tempI < MilestoneViews.Length; _tempI++) {
      MilestoneView mile = MilestoneViews[_tempI];
      milestoneRect = mile.GetComponent<RectTransform>();
      offset = mile.MilestoneIndicator.GetComponent<RectTransform>().sizeDelta.x * 2; // magic number works since milestone indicator is atchored to middle

      // Places the view at the milestone's fraction of the bar width minus twice the indicator
      // width; for example, a milestone at half of TargetProgress on a 600-unit bar sits at 300
      // minus that offset.
      milestoneRect.anchoredPosition = new Vector2(GetProgressPosition(mile.AtProgress) - offset, milestoneRect.anchoredPosition.y);
    }
  }

  IEnumerator WaitForEnableToInitialUpdate() {
    YieldInstruction w8 = new WaitForSeconds(0.25f);
    // Polling stops once this view is destroyed, or once the model is unloaded and gameProgress is
    // set to null.
    while(this != null && gameProgress != null) {
      if (gameObject.activeSelf && gameObject.activeInHierarchy) {
        UpdateMilestoneViews();
        break;
      }
      yield return w8;
    }
  }

  private float GetProgressPosition(int atProgress) {
    float relativePos = (atProgress / (float)Progress.TargetProgress);
    float width = progressBar.GetComponent<RectTransform>().rect.width;
    return relativePos * width;
  }

  private void UpdateMilestoneViews() {
    for (_tempI = 0; _tempI < MilestoneViews.Length; _tempI++) {
      MilestoneViews[_tempI].UpdateDistance(gameProgress.CurrentProgress, true);
    }

    bool isAMilestoneActive = false;
    for (_tempI = 0; _tempI < MilestoneViews.Length; _tempI++) {
      if (MilestoneViews[_tempI].IsActive) {
        isAMilestoneActive = true;
        break;
      }
    }

    // When no milestone is active, the first unreached one in array order becomes active and
    // starts pulsing.
    if (!isAMilestoneActive) {
      for (_tempI = 0; _tempI < MilestoneViews.Length; _tempI++) {
        if (!MilestoneViews[_tempI].Reached) {
          MilestoneViews[_tempI].IsActive = true;
          break;
        }
      }
    }
  }

  public void CloseOtherMilestoneMenus(MilestoneView mile) {
    // Compares by reference and closes every foldout except the given view's.
    for (int i = 0; i < MilestoneViews.Length; i++) {
      if (MilestoneViews[i] != mile)
        MilestoneViews[i].CloseMenu();
    }
  }

  void OnDestroy()
  {
    GameManager gameManagerInstance = GameManager.Instance;

    if (gameManagerInstance != null)
    {
      gameManagerInstance.GameModelLoaded -= HandleGameModelLoaded;
      gameManagerInstance.GameModelUnloaded -= Instance_GameModelUnloaded;

      GameCore gameCore = gameManagerInstance.GameCore;

      // Each reference is null-checked, since the manager or its parts may already be gone when
      // this object is destroyed.
      if (gameCore != null && gameCore.Progress != null)
      {
        gameCore.Progress.ProgressChanged -= GameProgress_ProgressChanged;
      }

      if (gameCore != null && gameCore.GameActionElements != null)
        gameCore.GameActionElements.DidManualEffect -= DidManualProgress;
    }
  }
}
