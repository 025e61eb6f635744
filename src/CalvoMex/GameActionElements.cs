/*
 * Holds the player's tools and the ordered booster list, and drives both through RunTools and
 * RunBoosterDrops. Boosters drop one at a time in list order. A drop needs three things at once:
 * no booster waiting to be claimed, the countdown to have run out, and current progress to reach
 * the threshold that shares its index with the next Unclaimable booster. Drops stay off until
 * GameModelLoaded fires and its handler sets the next index.
 */
using System;
using System.Collections.Generic;
using System.Linq;


public class GameActionElements {

	public delegate void ManualEffectDelegate(int amount);
	public event ManualEffectDelegate DidManualEffect;

	public List<BoosterBase> AllBoosters;
	public List<Tool> Tools;
	public BoosterBase UnclaimedBooster;
	public event System.EventHandler NewUnclaimedBooster = delegate { };

	/// <summary>
	/// Sums ProgressEffect times Quantity divided by CooldownCycleSeconds over all tools. For
	/// example, effect 10, quantity 3 and a 2 second cycle add 15.
	/// </summary>
	public float OverallPerformance { get {
		float performance = 0;
		foreach(var tool in Tools) {
			float individual = (tool.ProgressEffect*tool.Quantity)/tool.CooldownCycleSeconds;
			performance += individual;
		}
		return performance;
	} }


	/// <summary>
	/// Read in parallel with AllBoosters: threshold i gates booster i.
	/// </summary>
	private int[] BoosterDropProgressThresholds;
	private float BoosterDropCountdownSeconds;
	private float BoosterDropCycleSeconds;
	/// <summary>
	/// A value of -1 means no booster is pending, so RunBoosterDrops does nothing.
	/// </summary>
	private int NextBoosterIndex = -1;

	public GameActionElements(float boosterDropCycleSeconds, int[] boosterDropProgressThresholds) {
		this.BoosterDropCycleSeconds = boosterDropCycleSeconds;
		this.BoosterDropProgressThresholds = boosterDropProgressThresholds;
		AllBoosters = new List<BoosterBase>();
		Tools = new List<Tool>();

		GameManager.Instance.GameModelLoaded += HandleGameModelLoaded;
	}

	void HandleGameModelLoaded (object sender, System.EventArgs e) {
		if(UnclaimedBooster != null) {
			NewUnclaimedBooster(this, null);
		}
		NextBoosterIndex = AllBoosters.FindIndex(b => b.State == BoosterBase.BoosterState.Unclaimable);
		// Unsubscribes so the handler runs only on the first model load.
		GameManager.Instance.GameModelLoaded -= HandleGameModelLoaded;
	}

	public void ApplyManualEffect() {
		ManualTool tool = Tools.FirstOrDefault(t => t is ManualTool) as ManualTool;
		if(tool != null) {
			tool.DoManualEffect();
			if(DidManualEffect != null) {
				// A quantity of 0 still counts as 1. Effect 5 with quantity 3 reports 15, and with
				// quantity 0 it reports 5.
				int manualAmount = Math.Max(1,tool.Quantity);
				DidManualEffect(tool.ProgressEffect * manualAmount);
			}
		}
	}

	public void BuyTool(int toolIndex) {
		Tool tool = Tools[toolIndex];
		// Quantity rises only when Spend reports success.
		if(GameManager.Instance.GameCore.Bank.Spend(tool.NextPrice)) {
			tool.Quantity += 1;
		}
	}

	public void RunBoosterDrops(float deltaSeconds) {
		if(UnclaimedBooster == null) {
			if(NextBoosterIndex >= 0) {
				// The countdown starts at 0, so the first drop happens as soon as the threshold is
				// met. Later drops wait a full BoosterDropCycleSeconds.
				BoosterDropCountdownSeconds -= deltaSeconds;
				var requiredProgress = BoosterDropProgressThresholds[NextBoosterIndex];
				if(BoosterDropCountdownSeconds <= 0 && requiredProgress <= GameManager.Instance.GameCore.Progress.CurrentProgress) {
					BoosterDropCountdownSeconds = BoosterDropCycleSeconds;
					DropBooster();
				}
			}
		}
	}

	public void RunTools(float deltaSeconds) {
		foreach(Tool tool in Tools) {
			if(tool.Quantity > 0) {
				tool.Run(deltaSeconds);
			}
		}
	}

	private void DropBooster() {
		// Takes the first Unclaimable booster, which matches NextBoosterIndex because both
		// searches start at the front of the list.
		BoosterBase droppedBoost = AllBoosters.FirstOrDefault(b => b.State == BoosterBase.BoosterState.Unclaimable);
		if(droppedBoost != null) {
			droppedBoost.State = BoosterBase.BoosterState.Claimable;
			NextBoosterIndex = AllBoosters.FindIndex(b => b.State == BoosterBase.BoosterState.Unclaimable);
			UnclaimedBooster = droppedBoost;
			NewUnclaimedBooster(this, null);
		}
		else {
			// With nothing left to drop, drops stop until the index is set again.
			NextBoosterIndex = -1;
		}
	}
}
