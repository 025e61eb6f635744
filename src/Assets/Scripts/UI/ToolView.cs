/*
 * Binds one shop row to the Tool at toolIndex in GameActionElements. The row has texts for name,
 * price, quantity, effect, cooldown and speed, a cooldown fill image, a buy button, and an
 * Animator that shows the unlock state and an open or closed foldout. Binding happens on
 * GameModelLoaded and is undone on GameModelUnloaded or on destruction. Bank and progress events
 * keep the buy button and the unlock state current. A booster reported by ToolPropertiesChanged is
 * only stored, and it plays as a delayed highlight the next time the view is enabled. A static
 * flag shared by all ToolViews blocks foldout toggling while such a highlight runs.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class ToolView : MonoBehaviour
{
    public int toolIndex;

    public Text toolName;
    public Text toolNameWhenLocked;
    public Text toolUnlockRequirement;
    public Text toolDescriptionBaseEffect;
    public Text toolDescriptionBaseTime;
    public Text toolQuantity;
    public Text toolVPS;
    public Text toolNextPrice;

    public RectTransform unlockedFoldout;
    public RectTransform lockedFoldout;
    public RectTransform toolBarRect;

    public Button toolFoldOut;
    public Button toolBuy;
    public Image toolImageCooldown;

    public Animator stateAnimator;
    public GameActionElements gameElementsReference;

    public bool showingTutorial;

    private Tool tool;
    private BoosterBase newBoosterClaimed = null;
    private static bool playingBoosterClaimEffect = false;

    private int UnlockingStateAnimatorID;
    private int FoldoutOpenStateAnimatorID;
    private int FlashingTriggerAnimatorID;
    private int NewBoostUnlockedAnimatorID;

    private Camera _uiCamRef;
    /// <summary>
    /// The camera is found by tag on first use and then cached; a destroyed camera compares equal
    /// to null in Unity, which causes a new lookup.
    /// </summary>
    private Camera UiCamReference
    {
        get
        {
            if (_uiCamRef == null)
            {
                _uiCamRef = GameObject.FindWithTag("UICamera").GetComponent<Camera>();
            }

            return _uiCamRef;
        }
    }

    void Awake()
    {
        // Parameter names are hashed once, so the per-frame Animator calls avoid string lookups.
        UnlockingStateAnimatorID = Animator.StringToHash("UnlockingState");
        FoldoutOpenStateAnimatorID = Animator.StringToHash("FoldoutOpen");
        FlashingTriggerAnimatorID = Animator.StringToHash("FlashEffect");
        NewBoostUnlockedAnimatorID = Animator.StringToHash("NewBoostUnlocked");
    }

    protected void Start()
    {
        GameManager.Instance.GameModelLoaded += HandleGameModelLoaded;
        GameManager.Instance.GameModelUnloaded += HandleGameModelUnloaded;
    }

    protected void OnEnable() {
        // Each enable pushes the current unlock state into the Animator again.
        if (tool != null) StartCoroutine(InitializeToolViewState());
        if(newBoosterClaimed != null)
        {
            StartCoroutine(ShowNewBoostEffect(newBoosterClaimed));
            // Cleared so the highlight plays only once for each reported booster.
            newBoosterClaimed = null;
        }

        toolDescriptionBaseEffect.color = UIGraphicColor.ColorUIDarkGrey;
        toolDescriptionBaseTime.color = UIGraphicColor.ColorUIDarkGrey;
    }

    protected void OnDisable()
    {
        // Disabling closes the foldout and releases the shared toggle lock, because a running
        // highlight coroutine stops together with the object.
        stateAnimator.SetBool(FoldoutOpenStateAnimatorID, false);
        playingBoosterClaimEffect = false;
    }

    protected void OnDestroy()
    {
        
        playingBoosterClaimEffect = false;

        if (tool != null)
            tool.ToolPropertiesChanged -= ToolView_ToolPropertiesChanged;

        GameManager gameManagerInstance = GameManager.Instance;
        if (gameManagerInstance != null) {
            gameManagerInstance.GameModelLoaded -= HandleGameModelLoaded;
            gameManagerInstance.GameModelUnloaded -= HandleGameModelUnloaded;

            GameCore gameCore = gameManagerInstance.GameCore;

            if (gameCore != null) {
                if (gameCore.Bank != null)
                {
                    gameCore.Bank.BankAmountChanged -= Bank_BankAmountChanged;
                }

                if (gameCore.Progress != null)
                {
                    gameCore.Progress.ProgressChanged -= Progress_ProgressChanged;
                }
            }
        }
    }

    void HandleGameModelLoaded(object s, EventArgs a)
    {
        tool = GameManager.Instance.GameCore.GameActionElements.Tools[toolIndex];

        RefreshToolView();

        tool.ToolPropertiesChanged += ToolView_ToolPropertiesChanged;
        // These listeners are removed with RemoveAllListeners on unload, so a later load does not
        // add them twice.
        toolFoldOut.onClick.AddListener(ToggleToolFoldout);
        toolBuy.onClick.AddListener(BuyTool);

        GameManager.Instance.GameCore.Bank.BankAmountChanged += Bank_BankAmountChanged;
        GameManager.Instance.GameCore.Progress.ProgressChanged += Progress_ProgressChanged;

        // If the view is inactive now, OnEnable starts the same coroutine later.
        if (isActiveAndEnabled) StartCoroutine(InitializeToolViewState());
    }

    void HandleGameModelUnloaded(object sender, System.EventArgs e) {
        // Stops a running highlight or state initialization before tool becomes null.
        StopAllCoroutines();
        showingTutorial = false;

        playingBoosterClaimEffect = false;

        GameManager.Instance.GameCore.Bank.BankAmountChanged -= Bank_BankAmountChanged;
        GameManager.Instance.GameCore.Progress.ProgressChanged -= Progress_ProgressChanged;

        tool.ToolPropertiesChanged -= ToolView_ToolPropertiesChanged;
        tool = null;

        toolFoldOut.onClick.RemoveAllListeners();
        toolBuy.onClick.RemoveAllListeners();
    }

    void Bank_BankAmountChanged(Bank.ChangeType ct)
    {
        // Buying is enabled only while the bank can cover the next price.
        toolBuy.interactable = GameManager.Instance.GameCore.Bank.CanSpend(tool.NextPrice);
    }

    void Progress_ProgressChanged(ToolType toolType, int change, bool isManual = false)
    {
        // Skips writing parameters before the Animator is initialized; InitializeToolViewState
        // covers that case.
        if (stateAnimator.isInitialized)
        {
            stateAnimator.SetInteger(UnlockingStateAnimatorID, (int)tool.UnlockingState);
        }
    }

    void ToolView_ToolPropertiesChanged(Tool sender, BoosterBase booster)
    {
        // The booster is only stored here; OnEnable plays it.
        newBoosterClaimed = booster;
    }

    void Update()
    {
        if (GameManager.Instance.State == GameManager.GameState.Running)
        {
            if (tool.Quantity > 0)
            {
                // The remaining fraction rises only when a new cooldown cycle starts, for example
                // from 0.02 back to 1.0, so the flash fires once per cycle.
                if (toolImageCooldown.fillAmount < tool.CooldownRemainingSeconds / tool.CooldownCycleSeconds)
                {
                    stateAnimator.SetTrigger(FlashingTriggerAnimatorID);
                }
                toolImageCooldown.fillAmount = tool.CooldownRemainingSeconds / tool.CooldownCycleSeconds;
            }

            // Close the Tool Foldout when clicking somewhere outside the Tool
            if (stateAnimator.GetBool(FoldoutOpenStateAnimatorID))
            {
                // Hit-tests against the foldout that matches the unlock state; clicks inside that
                // foldout or on the tool bar do not close it.
                RectTransform currentToolFoldOut = tool.UnlockingState == Tool.ToolUnlockingState.Unlocked ? unlockedFoldout : lockedFoldout;

                if (Input.GetMouseButtonDown(0)
                    && !RectTransformUtility.RectangleContainsScreenPoint(currentToolFoldOut, Input.mousePosition, UiCamReference)
                    && !RectTransformUtility.RectangleContainsScreenPoint(toolBarRect, Input.mousePosition, UiCamReference))
                {
                    ToggleToolFoldout();
                }
            }
        }
    }

    IEnumerator ShowNewBoostEffect(BoosterBase boost)
    {
        // Holds the shared lock from the start, so no foldout can be toggled during the opening
        // sequence.
        playingBoosterClaimEffect = true;

        yield return new WaitForSeconds(0.7f);

        stateAnimator.SetBool(FoldoutOpenStateAnimatorID, true);

        yield return new WaitForSeconds(0.7f);

        stateAnimator.SetTrigger(NewBoostUnlockedAnimatorID);

        RefreshToolView();

        Text animatedText;
        if(boost is ToolEffectBoost)
        {
            animatedText = toolDescriptionBaseEffect;
        } else
        {
            animatedText = toolDescriptionBaseTime;
        }

        float fontFlashDuration = 2.5f;
        float fontFlashTime = fontFlashDuration;

        while(fontFlashTime > 0f && animatedText != null)
        {
            // The Lerp factor is the elapsed seconds, which Lerp clamps to 1, so the text turns
            // from red to grey within the first second and then stays grey while the loop runs for
            // 2.5 s.
            animatedText.color = Color.Lerp(UIGraphicColor.ColorUIRed, UIGraphicColor.ColorUIDarkGrey, fontFlashDuration - fontFlashTime);
            fontFlashTime -= Time.deltaTime;
            if(fontFlashTime < 1f)
            {
                // Toggling is unlocked for the last second of the flash, that is, after 1.5 s.
                playingBoosterClaimEffect = false;
            }
            yield return null;
        }

        // Sets the final grey explicitly, unless the Text has been destroyed.
        if(animatedText != null)
        {
            animatedText.color = UIGraphicColor.ColorUIDarkGrey;
        }
    }

    IEnumerator InitializeToolViewState()
    {
        // Polled every frame; the parameter is set only after initialization, matching the guard
        // in Progress_ProgressChanged.
        yield return new WaitUntil(() =>
        {
            return stateAnimator.isInitialized;
        });

        int state = (int)tool.UnlockingState;
        stateAnimator.SetInteger(UnlockingStateAnimatorID, state);
    }

    void RefreshToolView()
    {
        if (tool != null)
        {
            toolNextPrice.text = UnitStrings.GetPriceString(tool.NextPrice);

            toolQuantity.text = string.Format(BFLocalization.GetText(LanguageKeys.GU_QUANTITY_ITEM, BFLocalization.TextTransform.None), tool.Quantity);

            toolName.text = tool.ToolName;
            toolNameWhenLocked.text = tool.ToolName;

            toolUnlockRequirement.text = UnitStrings.GetFormattedDistanceString(tool.RequiredProgressToUnlock);

            toolDescriptionBaseEffect.text = UnitStrings.GetFormattedDistanceString(tool.ProgressEffect);
            toolDescriptionBaseTime.text = UnitStrings.GetFormattedSecondsString(tool.CooldownCycleSeconds);

            // Speed is quantity times effect per cooldown cycle: 3 tools of effect 10 on a 5 s
            // cycle give 6 per second, and a quantity of zero shows 0.
            toolVPS.text = UnitStrings.GetFormattedSpeedString(tool.Quantity * tool.ProgressEffect / tool.CooldownCycleSeconds);

            toolBuy.interactable = GameManager.Instance.GameCore.Bank.CanSpend(tool.NextPrice);
        }
    }

    protected void ToggleToolFoldout()
    {
        // Ignored while any booster highlight holds the shared lock or a tutorial is showing.
        if (!playingBoosterClaimEffect && !showingTutorial)
        {
            // The buy state is refreshed before the foldout opens or closes, so it matches the
            // bank at that moment.
            toolBuy.interactable = GameManager.Instance.GameCore.Bank.CanSpend(tool.NextPrice);
            stateAnimator.SetBool(FoldoutOpenStateAnimatorID, !stateAnimator.GetBool(FoldoutOpenStateAnimatorID));
        }
    }

    private void BuyTool()
    {
        GameManager.Instance.GameCore.GameActionElements.BuyTool(toolIndex);

        // The texts are re-read from the tool after the purchase call.
        RefreshToolView();
        AudioManager.Instance.PlayBuySound();
    }
}
