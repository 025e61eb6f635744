/*
 * Defines the game's boosters: a base type that holds localized display text and a claim state,
 * and four kinds of booster. Two kinds give a one-time grant of progress or money, and two attach
 * a modifier to one tool. Each constructor first loads the shared texts through SetBoosterInfos
 * from a resource number, then builds its own effect text and title. Claim raises BoosterClaimed
 * first and then lets the subclass apply its effect. One-time boosts start a coroutine on
 * GameManager and mark themselves Spent. Tool boosts become Active and hand themselves to the tool
 * at AffectedToolIndex.
 */
using System;
using UnityEngine;

public abstract class BoosterBase {

	public enum BoosterState { Unclaimable, Claimable, Active, Spent };

	/// <summary>
	/// Starts with an empty handler attached, so raising it works even when nobody else has
	/// subscribed.
	/// </summary>
	public event System.EventHandler BoosterClaimed = delegate {};

	public string InfoText;
	public string InfoURL;
	public string InfoImageName;
	public string InfoImageThumbnailName;
	public string InfoImageCopyright;

	public string EffectText;
	public string EffectTitle;
	public string LogoName;

	public BoosterState State;

	protected BoosterBase() {
		
	}

	protected void SetBoosterInfos(int boosterResourceNumber) {
		this.InfoText = BFLocalization.GetText("GBI_TEXT_"+boosterResourceNumber);
		this.InfoImageName = BFLocalization.GetText("GBI_IMAGENAME_"+boosterResourceNumber);
		// The thumbnail name is derived rather than looked up: an image name "X" gives "X_THUMB".
		this.InfoImageThumbnailName = InfoImageName + "_THUMB";
		string tempURL = BFLocalization.GetText("GBI_URL_"+boosterResourceNumber);
		this.InfoURL = tempURL.Equals("GBI_URL_"+boosterResourceNumber) ? string.Empty : tempURL;

		tempURL = BFLocalization.GetText("GBI_COPYRIGHT_"+boosterResourceNumber);
		this.InfoImageCopyright = tempURL.Equals("GBI_COPYRIGHT_"+boosterResourceNumber) ? string.Empty : tempURL;
		this.LogoName = BFLocalization.GetText("GBI_LOGO_NAME_"+boosterResourceNumber);
	}

	/// <summary>
	/// Only notifies listeners. Subclasses call this before applying their effect, so listeners run
	/// while State still holds its old value.
	/// </summary>
	public virtual void Claim() {
		if(BoosterClaimed != null) {
			BoosterClaimed(this, null);
		}
	}
}

public class ProgressOnceBoost : BoosterBase {

	public int BonusProgress;

	public ProgressOnceBoost(int bonusProgress, int boosterResourceNumber ) : base() {
		SetBoosterInfos(boosterResourceNumber);
		BonusProgress = bonusProgress;
		this.EffectText = string.Format(BFLocalization.GetText(LanguageKeys.GBI_EFFECT_PROGRESS), UnitStrings.GetFormattedDistanceString(bonusProgress, true));
		EffectTitle = BFLocalization.GetText(LanguageKeys.G_STAT_PROGRESS);
	}

	public override void Claim () {
		base.Claim ();
		// Stops a second grant. Because base.Claim runs before this check, BoosterClaimed still
		// fires on every repeated claim.
		if(State != BoosterState.Spent) {
			// Progress.ApplyBoost waits while the game is paused and then another half second, so
			// the progress arrives later. State becomes Spent at once.
			GameManager.Instance.StartCoroutine(GameManager.Instance.GameCore.Progress.ApplyBoost(this));
			State = BoosterState.Spent;
		}
	}
}

public class BankLumpSumBoost : BoosterBase {

	public readonly int BonusSum;

	public BankLumpSumBoost(int bonusSum, int boosterResourceNumber ) : base() {
		SetBoosterInfos(boosterResourceNumber);
		BonusSum = bonusSum;
		this.EffectText = string.Format(BFLocalization.GetText(LanguageKeys.GBI_EFFECT_MONEY), UnitStrings.GetPriceString(BonusSum));
		this.EffectTitle = BFLocalization.GetText(LanguageKeys.G_BANK_LABEL);
	}

	public override void Claim () {
		base.Claim ();
		if(State != BoosterState.Spent) {
			// The bank applies the sum through its own coroutine, so the money arrives after this
			// method has already set State to Spent.
			GameManager.Instance.StartCoroutine(GameManager.Instance.GameCore.Bank.ApplyBoost(this));
			State = BoosterState.Spent;
		}
	}
}

public class ToolCooldownBoost : BoosterBase {

	public readonly float ToolCooldownBonus;
	public readonly int AffectedToolIndex;

	public ToolCooldownBoost(int toolIndex, float cooldownBonus, int boosterResourceNumber ) : base() {
		SetBoosterInfos(boosterResourceNumber);
		ToolCooldownBonus = cooldownBonus;
		AffectedToolIndex = toolIndex;
		this.EffectText = string.Format(BFLocalization.GetText(LanguageKeys.GBI_EFFECT_TOOL_CYCLE), cooldownBonus);
		// The title is read from the tool list, so Tools must already hold AffectedToolIndex when
		// this constructor runs.
		this.EffectTitle = GameManager.Instance.GameCore.GameActionElements.Tools[AffectedToolIndex].ToolName;
	}

	public override void Claim() {
		base.Claim();
		// There is no Spent-style guard here, so each call to Claim passes the boost to the tool
		// again.
		State = BoosterState.Active;
		ActivateBoost();
	}

	/// <summary>
	/// Leaves State unchanged, so it can reapply the modifier without going through Claim.
	/// </summary>
	public void ActivateBoost() {
		GameManager.Instance.GameCore.GameActionElements.Tools[AffectedToolIndex].ApplyCooldownBoost(this);
	}

}

public class ToolEffectBoost : BoosterBase {

	public readonly int ToolEffectBonus;
	public readonly int AffectedToolIndex;

	public ToolEffectBoost(int toolIndex, int effectBonus, int boosterResourceNumber ) : base() {
		SetBoosterInfos(boosterResourceNumber);
		ToolEffectBonus = effectBonus;
		AffectedToolIndex = toolIndex;
		this.EffectText = string.Format(BFLocalization.GetText(LanguageKeys.GBI_EFFECT_TOOL_IMPACT), UnitStrings.GetFormattedDistanceString(effectBonus,true));
		// Like the cooldown boost, this needs the target tool to exist when the booster is built.
		this.EffectTitle = GameManager.Instance.GameCore.GameActionElements.Tools[AffectedToolIndex].ToolName;
	}

	public override void Claim() {
		base.Claim();
		State = BoosterState.Active;
		ActivateBoost();
	}

	public void ActivateBoost() {
		GameManager.Instance.GameCore.GameActionElements.Tools[AffectedToolIndex].ApplyEffectBoost(this);
	}
}
