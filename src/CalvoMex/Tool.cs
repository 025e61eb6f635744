/*
 * Models a purchasable game tool whose owned quantity fires a progress effect each time a cooldown
 * cycle elapses. Run drains the cooldown and raises DoToolEffect once per completed cycle, scaling
 * the effect by quantity. Boosts shorten the cycle or raise the per-unit effect and announce the
 * change through ToolPropertiesChanged. Prices grow geometrically with quantity owned, and the
 * unlock state comes from game progress and from the preceding tool in the shared tool list.
 */
using System;
using UnityEngine;

public class Tool {

	public ToolType ToolType { get; set; }

	public int Quantity { get; set; }

	private readonly string toolNameKey;
	public string ToolName { get { return BFLocalization.GetText(toolNameKey); } }

	public float CooldownBaseCycleSeconds { get; private set; }
	public float CooldownCycleBoostSeconds { get; private set; }
	public float CooldownCycleSeconds { get { return CooldownBaseCycleSeconds + CooldownCycleBoostSeconds; } }
	public float CooldownRemainingSeconds { get; private set; }

	public int BaseProgressEffect { get; private set; }
	public int ProgressEffect { get { return BaseProgressEffect + ProgressEffectBoost; } }
	public int ProgressEffectBoost { get; private set; }

	public int RequiredProgressToUnlock { get; set; }

	private int BasePrice;
	private float PriceIncreaseRatio;
	public int NextPrice { get { return GetPrice(1); } private set { } }
	/// <summary>
	/// Each owned unit multiplies the unit price by (1 + ratio), then the prices of the next
	/// buyQuantity units are summed. For example, with base 10, ratio 0.5, quantity 1 and buying 2,
	/// the sum is 15 + 22.5 = 37.5, which rounds to 38.
	/// </summary>
	public int GetPrice(int buyQuantity) {
		if(buyQuantity < 1) { return 0; }
		float oneBuyPrice = BasePrice;
		for(int i=0;i<Quantity;i++) {
			oneBuyPrice += oneBuyPrice*PriceIncreaseRatio;
		}
		float sum = oneBuyPrice;
		for(int i=1;i<buyQuantity;i++) {
			oneBuyPrice += oneBuyPrice*PriceIncreaseRatio;
			sum += oneBuyPrice;
		}
		return Mathf.RoundToInt(sum);
	}

	/// <summary>
	/// Subtracts each successive rounded unit price from the budget until it reaches zero or below;
	/// a unit that overdraws the budget is not counted.
	/// </summary>
	public int GetPossibleBuyAmount(int spendAmount) {
		int buyAmount = 0;
		float tmpOneBuyPrice = NextPrice;
		int tmpFailsafe = 0;
		while (spendAmount > 0) {
			spendAmount -= Mathf.RoundToInt(tmpOneBuyPrice);
			if (spendAmount >= 0) {
				buyAmount++;
			}
			tmpOneBuyPrice += tmpOneBuyPrice*PriceIncreaseRatio;
			tmpFailsafe++;
		}
		return buyAmount;
		
	}

	private Tool previousTool;

	public enum ToolUnlockingState { Locked, LockedAndNextToUnlock, Unlocked }
	public ToolUnlockingState UnlockingState { get {
		bool isUnlocked = RequiredProgressToUnlock <= GameManager.Instance.GameCore.Progress.CurrentProgress;
		if(isUnlocked) { return ToolUnlockingState.Unlocked; }
		// Looks up the previous tool once and caches it, so a locked tool must not be first in the
		// list.
		if(previousTool == null) { previousTool = GameManager.Instance.GameCore.GameActionElements.Tools[GameManager.Instance.GameCore.GameActionElements.Tools.IndexOf(this)-1]; }
		if(previousTool.UnlockingState == ToolUnlockingState.Unlocked) { return ToolUnlockingState.LockedAndNextToUnlock; }
		return ToolUnlockingState.Locked;
	}}

	public Tool(ToolType tooltype, int quantity, int requiredProgress, int baseProgressEffect, float baseCooldownSeconds, int basePrice, 
	            float priceIncreaseRatio, string toolNameTextKey) {

		ToolType = tooltype;
		Quantity = quantity;
		BaseProgressEffect = baseProgressEffect;
		ProgressEffectBoost = 0;
		CooldownBaseCycleSeconds = baseCooldownSeconds;
		CooldownCycleBoostSeconds = 0;
		BasePrice = basePrice;
		PriceIncreaseRatio = priceIncreaseRatio;
		toolNameKey = toolNameTextKey;
		RequiredProgressToUnlock = requiredProgress;
		// Starts with a full cycle to wait before the first effect.
		CooldownRemainingSeconds = CooldownCycleSeconds;
	}

	public delegate void ToolEffectDelegate(ToolType toolType, int effectAmount, bool isManual);
	/// <summary>
	/// The empty delegate initializers let both events be raised without null checks.
	/// </summary>
	public event ToolEffectDelegate DoToolEffect = delegate{};

	public delegate void ToolPropertiesChangedDelegate(Tool sender, BoosterBase newBooster);
	public event ToolPropertiesChangedDelegate ToolPropertiesChanged = delegate{};

	public void Run(float deltaSeconds) {
		CooldownRemainingSeconds -= deltaSeconds;
		// Fires several times if deltaSeconds spans more than one cycle, carrying any overshoot
		// into the next cycle; it stops firing while the game is ending.
		while(CooldownRemainingSeconds <= 0 && GameManager.Instance.State != GameManager.GameState.Ending) {
			CooldownRemainingSeconds = CooldownCycleSeconds + CooldownRemainingSeconds;
			OnToolEffect(isManual:false);
		}
	}

	public void ApplyCooldownBoost(ToolCooldownBoost boost) {
		// The bonus is subtracted from both the cycle length and the remaining time, so the
		// current cycle is shortened as well.
		CooldownCycleBoostSeconds -= boost.ToolCooldownBonus;
		CooldownRemainingSeconds -= boost.ToolCooldownBonus;
		ToolPropertiesChanged(this, boost);
	}

	public void ApplyEffectBoost(ToolEffectBoost boost) {
		ProgressEffectBoost += boost.ToolEffectBonus;
		ToolPropertiesChanged(this, boost);
	}

	protected void OnToolEffect(int overrideQuantity = -1, bool isManual = false) {
		// An overrideQuantity of -1 means the owned quantity is used, so 3 units at an effect of 5
		// report 15.
		DoToolEffect(this.ToolType, ProgressEffect*(overrideQuantity == -1 ? this.Quantity : overrideQuantity), isManual);
	}

}
