/*
 * Holds one game session's state (tools, boosters, bank, progress, milestones) and plans the local
 * notifications shown while the game is closed. NewGame or Load builds the tool, booster and
 * milestone sets and links each tool's effect to Progress; Run then advances tools, and booster
 * drops unless resuming. For notifications, SetupLocalNotifications gathers candidate items with
 * an estimated delay from the current earning rate, and FilterAndScheduleNotifications sends at
 * most one per time slot. It saves how many ids it used so ClearLocalNotifications can cancel them
 * later.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameCore
{
	public GameActionElements GameActionElements;
	public Bank Bank;
	public Progress Progress;
	public GameMilestone[] Milestones;
	public bool[] MilestonesClaimed;

	/// <summary>
	/// Not read by any method shown here; only BoosterDropProgressThresholds is passed on and used
	/// for notifications.
	/// </summary>
	public int[] TestBoosterDropProgressThresholds = new int[]{ 
	    100,
		2000,
		4000,
		7000,
		10000,
		20000,
		30000,
		40000,
		60000,
		120000,
		250000,
		500000,
		1000000,
		2000000,
		4000000
	};

	/// <summary>
	/// Fifteen ascending progress values, the same count as the boosters made in CreateAllBoosters;
	/// also used for crystal notifications.
	/// </summary>
	public int[] BoosterDropProgressThresholds = new int[]{ 
	    15000,  
		60000,
		200000,
		800000,
		1600000,
		4000000,
		6000000,
		8000000,
		10000000,
		15000000,
		20000000,
		25000000,
		30000000,
		35000000,
		40000000
	};
	
	public int MinimalToolBuyAmount = 6;
	/// <summary>
	/// Seconds of earnings at the current rate added to the bank before checking how many tools
	/// could be bought.
	/// </summary>
	public int MinDelayForToolBuyNotification = 1200;
	public int MinUnlockedTimeNotification = 60;
	public int MinimumTimeDelayForNotification = 300;
	
	/// <summary>
	/// Id for the next sent notification; ids run from 0 upward so ClearLocalNotifications can
	/// cancel them by counting.
	/// </summary>
	private int NotificationCount = 0;
	
	private List<NotificationItem> Notifications = new List<NotificationItem>();
	
	
	/// <summary>
	/// GameActionElements must exist before tools and boosters are added to it, and Progress before
	/// Bank, which takes it. Events are linked last, once tools and Progress both exist.
	/// </summary>
	public void NewGame ()
	{
		GameActionElements = new GameActionElements(20.0f, BoosterDropProgressThresholds);
		Progress = new Progress(0);
		Bank = new Bank(Progress, 0);
		CreateStartTools();
		CreateMilestones(true);
		CreateAllBoosters();
		LinkToolEffectEvents();
	}
	
	/// <summary>
	/// Progress is not assigned before EasyLoad here, so event linking waits until after loading;
	/// the handler binds to whichever Progress instance exists when it is subscribed.
	/// </summary>
	public void Load()
	{
		GameActionElements = new GameActionElements(20.0f, BoosterDropProgressThresholds);
		CreateStartTools();
		CreateAllBoosters();
		CreateMilestones(false);
		
		GlobalSettings.EasyLoad(this);
		
		// Rebuilds runtime booster state from loaded states: Active boosters have Claim run again,
		// and if several are Claimable the last one in list order becomes UnclaimedBooster.
		foreach(BoosterBase b in GameActionElements.AllBoosters) {
			switch(b.State) {
			case BoosterBase.BoosterState.Claimable:
				GameActionElements.UnclaimedBooster = b;
				break;
			case BoosterBase.BoosterState.Active:
				b.Claim();
				break;
			case BoosterBase.BoosterState.Spent:
				break;
			}
		}
		
		LinkToolEffectEvents();
	}
	
	public void Save()
	{
		GlobalSettings.EasySave(this);
	}
	
	/// <summary>
	/// When isResuming is true, tools still run over the elapsed time but no boosters drop for it.
	/// </summary>
	public void Run(float deltaSeconds, bool isResuming=false) {
		GameActionElements.RunTools(deltaSeconds);
		
		if(!isResuming) {
			GameActionElements.RunBoosterDrops(deltaSeconds);
		}	
	}
	
	#region Notifications
	
	/// <summary>
	/// Cancels ids 0 to the saved count minus 1, then resets the counter so the next schedule
	/// reuses ids from 0.
	/// </summary>
	public void ClearLocalNotifications()
	{
		int count = GlobalSettings.LoadNotificationAmount();
		for(int i = 0 ; i < count ; i++) {
			BFLocalNotification.CancelNotification(i);
		}
		NotificationCount = 0;
	}
	
	/// <summary>
	/// Does not cancel earlier notifications itself; ids continue from the current
	/// NotificationCount.
	/// </summary>
	public void SetupLocalNotifications()
	{
		Notifications.Clear();
		
		CollectBuyToolNotifications();
		CollectToolAvailableNotifications();
		CollectSetCrystalNearNotifications();
		CollectSetGameFinishedNotification();
		CollectSetMilestoneNotifications();
		FilterAndScheduleNotifications();
	}
	
	private void ScheduleNotificationItem(NotificationItem item, int overrideDelaySeconds=0)
	{
		string msg = BFLocalization.GetText(item.MessageKey);
		string title = BFLocalization.GetText(item.TitleKey);
		
		// A positive override replaces the item's own delay; the filter always passes its slot
		// time here.
		TimeSpan span = overrideDelaySeconds > 0 ? TimeSpan.FromSeconds(overrideDelaySeconds) : item.TimespanFromSeconds;
		
		BFLocalNotification.SendNotification( 
			NotificationCount, 
			span, 
			title, 
			msg,
			UIGraphicColor.ColorUIRed, 
			true, 
			true, 
			true, 
			"",
			BFLocalNotification.NotificationExecuteMode.Inexact);
		
		if(Debug.isDebugBuild) {
			Debug.Log("Send Notification " + NotificationCount + " type " + item.Type + " delay " + span + " title "+title + " msg " + msg);
		}
		
		NotificationCount++;
	}
	
	
	/// <summary>
	/// Sends at most one notification in the two-hour slot and one per day slot for days 1 to 13,
	/// so at most 14 in all. In each slot the lowest Priority value wins and every other item due
	/// by then is dropped.
	/// </summary>
	private void FilterAndScheduleNotifications()
	{
		// < 2 hours for short notification
		int secondsToShortNotificatoin = 2*60*60;
		
		IEnumerable<NotificationItem> shortNotificationSubset = 
			Notifications.Where(n1 => {
				return n1.Seconds < secondsToShortNotificatoin;
			});
		
		//select noti ? order by type (< 2 hours)
		if(shortNotificationSubset.Count() > 0) {
			// Scheduled at the full two hours, not at the item's own earlier time.
			NotificationItem shortNotificationItem = shortNotificationSubset.OrderBy(n2 => {
				return n2.Priority; 
			}).First();
		
			ScheduleNotificationItem(shortNotificationItem, secondsToShortNotificatoin);
		
			Notifications.RemoveAll(n3 => shortNotificationSubset.Contains(n3));
		}
		
		// select day + 11:00 in next days for each notification ...(1 .. 14)
		// select one belonging to day ? order by type
		int dayOffset = 1;
		// Daily slots fall at 11:00 local time. Example: at 20:00 today, dayOffset 1 gives 15
		// hours, 54000 seconds, so items due in under 54000 seconds compete for that slot.
		TimeSpan dailyOffsetTimeSpan = new TimeSpan( 11, 0, 0);
		// Items due later than about 13 days out are never sent.
		while(Notifications.Count > 0 && dayOffset < 14) {
			
			int secondsToDailyNotificationTime = (int)((DateTime.Today.AddDays(dayOffset) + dailyOffsetTimeSpan) - DateTime.Now).TotalSeconds;
			IEnumerable<NotificationItem> dailySubset = 
				Notifications.Where(n1 => {
					return n1.Seconds < secondsToDailyNotificationTime;
				});
			
			if(dailySubset.Count() > 0) {
				NotificationItem dailyNotificationItem = dailySubset.OrderBy(n4 => n4.Priority).First();
				ScheduleNotificationItem(dailyNotificationItem, secondsToDailyNotificationTime);
				
				Notifications.RemoveAll(n5 => dailySubset.Contains(n5));
			}
			
			dayOffset++;
		}
		
		// Saved so ClearLocalNotifications knows how many ids to cancel after a restart.
		GlobalSettings.SaveNotificationAmount(NotificationCount);
	}
	
	/// <summary>
	/// Adds at most one CanBuyTools item. Example: OverallPerformance 10 gives 12000 extra, so if
	/// any tool count affordable with Bank plus 12000 exceeds 6, the notice is due in about 1200
	/// seconds.
	/// </summary>
	private void CollectBuyToolNotifications()
	{
		int futureTotalOwnedBank = Mathf.RoundToInt( MinDelayForToolBuyNotification * GameActionElements.OverallPerformance);
		int[] amounts = GetPossibleBuyAmounts(Bank.Amount + futureTotalOwnedBank);
		Array.Sort(amounts);
		
		if(amounts[amounts.Length-1] > MinimalToolBuyAmount) {
            int timeUntilBuy = SecondsUntilProgressReached(futureTotalOwnedBank);
			
			AddNotification(
				NotificationType.CanBuyTools, 
				timeUntilBuy,
                LanguageKeys.NOTI_CANBUYTOOLS_TITLE,
                LanguageKeys.NOTI_CANBUYTOOLS_TEXT);
			
			return;
		}
		
		// did not ever have enough fo min amout
		int[] prices = GetPriceForAmountOfTools(MinimalToolBuyAmount);
		Array.Sort(prices);
		
		int firstOverNeeded = GetFirstOverAmount(prices, 0);
		if(firstOverNeeded != -1) {
			int missingForTouchdown = firstOverNeeded - Bank.Amount;
            int timeUntilBuy = SecondsUntilProgressReached(missingForTouchdown);
			
			AddNotification(
				NotificationType.CanBuyTools, 
				timeUntilBuy,
                LanguageKeys.NOTI_CANBUYTOOLS_TITLE,
                LanguageKeys.NOTI_CANBUYTOOLS_TEXT);
		}
	}
	
	/// <summary>
	/// Returns the first value at or above minimalAmout, or -1; with the sorted price array and 0
	/// this is the cheapest non-negative price.
	/// </summary>
	private int GetFirstOverAmount(int[] ints, int minimalAmout)
	{
		for(int i = 0 ; i < ints.Length ; i++) {
			if(ints[i] >= minimalAmout) {
				return ints[i];
			}
		}
		return -1;
	}
	
	private int[] GetPossibleBuyAmounts( int moneyToSpend)
	{
		int[] result = new int[GameActionElements.Tools.Count];
		for (int i = 0; i < GameActionElements.Tools.Count; i++) {
			result[i] = GameActionElements.Tools[i].GetPossibleBuyAmount( moneyToSpend);
		}
		return result;
	}

	private int[] GetPriceForAmountOfTools(int howManyAdditionalTools)
	{
		int[] result = new int[GameActionElements.Tools.Count];
		
		for (int i = 0; i < GameActionElements.Tools.Count; i++) {
			Tool tool = GameActionElements.Tools[i];
			result[i] = tool.GetPrice(howManyAdditionalTools);
		}
		
		return result;
	}
	
	/// <summary>
	/// The result is progress divided by OverallPerformance. Example: 5000 at 2.5 gives 2000
	/// seconds. Rates below 0.1 give int.MaxValue, which passes no slot test, so such items are
	/// never scheduled.
	/// </summary>
	private int SecondsUntilProgressReached(int progress)
	{
		if(GameActionElements.OverallPerformance < 0.1f) {
			return int.MaxValue;
		}
		
		return Mathf.RoundToInt( progress / GameActionElements.OverallPerformance);
	}
	
	/// <summary>
	/// Adds one item for each tool not yet unlocked, delayed until the remaining required progress
	/// is earned.
	/// </summary>
	private void CollectToolAvailableNotifications()
	{
		int secondsToNotification = 0;
		for(int i = 0 ; i < GameActionElements.Tools.Count ; i++) {
			Tool tool = GameActionElements.Tools[i];
			if(tool.UnlockingState != Tool.ToolUnlockingState.Unlocked) {
				
				secondsToNotification = SecondsUntilProgressReached(tool.RequiredProgressToUnlock - Progress.CurrentProgress);
			
				AddNotification(NotificationType.ToolAvailable, secondsToNotification, LanguageKeys.NOTI_NEWTOOL_TITLE, LanguageKeys.NOTI_NEWTOOL_TEXT);
			}
		}
	}
	
	/// <summary>
	/// Adds one CrystalFound item for every threshold still above current progress, not only the
	/// next one.
	/// </summary>
	private void CollectSetCrystalNearNotifications()
	{
		int[] unlockables = BoosterDropProgressThresholds;
		int missingForNotification = 0;
		int secondsToNotification = 0;
		for(int i = 0 ; i < unlockables.Length ; i++) {
			if(unlockables[i] > Progress.CurrentProgress) {

                missingForNotification = unlockables[i] - Progress.CurrentProgress;
				
				if(missingForNotification > 0) {
                    secondsToNotification = SecondsUntilProgressReached(missingForNotification);
					AddNotification(NotificationType.CrystalFound, secondsToNotification, 
                                     LanguageKeys.NOTI_CRYSTAL_TITLE, LanguageKeys.NOTI_CRYSTAL_TEXT);
				}
			}
		}
	}

	private void CollectSetGameFinishedNotification()
	{
		int progressToFinnish = Progress.TargetProgress - Progress.CurrentProgress;
		
		int seconds = SecondsUntilProgressReached(progressToFinnish);
		// Raises short delays to 300 seconds; int.MaxValue from a stalled rate is kept.
		if(seconds < MinimumTimeDelayForNotification) {
			seconds = MinimumTimeDelayForNotification;
		}
		AddNotification(NotificationType.GameFinished, seconds, LanguageKeys.NOTI_FINISHLINE_TITLE, LanguageKeys.NOTI_FINISHLINE_TEXT);
	}
	
	private void CollectSetMilestoneNotifications()
	{
		GameMilestone m;
		int missingForNotification = 0;
		int secondsToNotification = 0;
		// Only milestones not yet reached by progress get an item; the array index selects the
		// text.
		for(int i = 0 ; i < Milestones.Length ; i++) {
			m = Milestones[i];
			missingForNotification = m.AtProgress - Progress.CurrentProgress;
						
			if(missingForNotification > 0) {
				
				secondsToNotification = SecondsUntilProgressReached(missingForNotification);
				CreateMileStoneNotification(i, secondsToNotification);
			}
		}
	}
	
	private void CreateMileStoneNotification(int mileStoneCount, int seconds)
	{
        // Index 0, or any index above 3, keeps the first milestone's keys.
        TextKey titleKey = LanguageKeys.NOTI_MILESTONE_1_TITLE;
        TextKey msgKey = LanguageKeys.NOTI_MILESTONE_1_TEXT;
		if(mileStoneCount == 1) {
            titleKey = LanguageKeys.NOTI_MILESTONE_2_TITLE;
            msgKey = LanguageKeys.NOTI_MILESTONE_2_TEXT;
		} else if (mileStoneCount == 2) {
            titleKey = LanguageKeys.NOTI_MILESTONE_3_TITLE;
            msgKey = LanguageKeys.NOTI_MILESTONE_3_TEXT;
		} else if (mileStoneCount == 3) {
            titleKey = LanguageKeys.NOTI_MILESTONE_4_TITLE;
            msgKey = LanguageKeys.NOTI_MILESTONE_4_TEXT;
		}
		
		AddNotification(NotificationType.MilestoneReached, seconds, titleKey, msgKey);
	}
	
	
	private void AddNotification(NotificationType type, int seconds, TextKey titleKey, TextKey msgKey)
	{
		Notifications.Add( new NotificationItem(type, seconds, titleKey, msgKey));
	}
	#endregion
	
	/// <summary>
	/// Adding order sets each tool's index, which BuyTool and the per-tool arrays built above
	/// depend on.
	/// </summary>
	private void CreateStartTools()
	{
		int cost = 150;
		float cooldown = .05f;
		ManualTool manualTool = new ManualTool(ToolType.Pick, 0, 0, 1, 10, cost, cooldown, LanguageKeys.GU_NAME_U1);
		GameActionElements.Tools.Add(manualTool);

		cost = 1000;
		cooldown = .15f;
		Tool drillTool = new Tool(ToolType.PowerDrill, 0, 1000, 2, 5, cost, cooldown, LanguageKeys.GU_NAME_U2);
		GameActionElements.Tools.Add(drillTool);
		
		cost = 5000;
		cooldown = .15f;
		Tool wallBreaker = new Tool(ToolType.Explosive, 0, 10000, 20, 22, cost, cooldown, LanguageKeys.GU_NAME_U3);
		GameActionElements.Tools.Add(wallBreaker);

		cost = 30000;
		cooldown = .15f;
		Tool tbm = new Tool(ToolType.TBM, 0, 1000000, 5, 4, cost, cooldown, LanguageKeys.GU_NAME_U4);
		GameActionElements.Tools.Add(tbm);
	}
	
	private void CreateTestStartTools()
	{
		int startAmount = 0;
		ManualTool manualTool = new ManualTool(ToolType.Pick, startAmount, 0, 1, 10, 150, .05f, LanguageKeys.GU_NAME_U1);
		GameActionElements.Tools.Add(manualTool);

		Tool drillTool = new Tool(ToolType.PowerDrill,  startAmount, 1000, 2, 5, 1000, .15f, LanguageKeys.GU_NAME_U2);
		GameActionElements.Tools.Add(drillTool);
		
		Tool wallBreaker = new Tool(ToolType.Explosive, startAmount, 10000, 20, 22, 5000, .15f, LanguageKeys.GU_NAME_U3);
		GameActionElements.Tools.Add(wallBreaker);

		Tool tbm = new Tool(ToolType.TBM, startAmount, 1000000, 5, 4, 30000, .15f, LanguageKeys.GU_NAME_U4);
		GameActionElements.Tools.Add(tbm);
	}
	
	/// <summary>
	/// Buys one at a time until amount is reached or the next price can't be paid; it checks the
	/// bank reached through GameManager.Instance.GameCore.
	/// </summary>
	private void TestStartBuyTool(int toolIndex, int amount)
	{
		Tool tool = GameActionElements.Tools[toolIndex];
		
		for(int i=0 ; i < amount; i++) {
			if(GameManager.Instance.GameCore.Bank.CanSpend(tool.NextPrice)) {
				GameActionElements.BuyTool(toolIndex);
			} else {
				break;
			}
		}		
	}
	
	/// <summary>
	/// A new game writes false for every persisted claim flag; a load reads them back into
	/// MilestonesClaimed.
	/// </summary>
	private void CreateMilestones(bool isNewGame)
	{
		Milestones = new GameMilestone[4];
		
		Milestones[0] = new GameMilestone(8000000, 3000000, LanguageKeys.NOTI_MILESTONE_1_TITLE, LanguageKeys.NOTI_MILESTONE_1_TEXT, LanguageKeys.G_MILESTONE_1_SUCCESS, LanguageKeys.G_MILESTONE_1_CLAIMED_TEXT);
		Milestones[1] = new GameMilestone(24000000, 10000000, LanguageKeys.NOTI_MILESTONE_2_TITLE, LanguageKeys.NOTI_MILESTONE_2_TEXT, LanguageKeys.G_MILESTONE_2_SUCCESS, LanguageKeys.G_MILESTONE_2_CLAIMED_TEXT);
		Milestones[2] = new GameMilestone(35000000, 25000000, LanguageKeys.NOTI_MILESTONE_3_TITLE, LanguageKeys.NOTI_MILESTONE_3_TEXT, LanguageKeys.G_MILESTONE_3_SUCCESS, LanguageKeys.G_MILESTONE_3_CLAIMED_TEXT);
		Milestones[3] = new GameMilestone(43000000, 40000000, LanguageKeys.NOTI_MILESTONE_4_TITLE, LanguageKeys.NOTI_MILESTONE_4_TEXT, LanguageKeys.G_MILESTONE_4_SUCCESS, LanguageKeys.G_MILESTONE_4_CLAIMED_TEXT);
		
		MilestonesClaimed = new bool[Milestones.Length];
		if(isNewGame) {
			for (int i = 0; i < MilestonesClaimed.Length; i++) {
				MilestonesClaimed[i] = false;
				GlobalSettings.SaveMilestoneClaimed(i, false);
			}
		} else {
			for (int i = 0; i < MilestonesClaimed.Length; i++) {
				MilestonesClaimed[i] = GlobalSettings.LoadMilestoneClaimed(i);
			}
		}
	}
	
	/// <summary>
	/// Reads the persisted flag rather than MilestonesClaimed; a milestone not in the array passes
	/// index -1.
	/// </summary>
	public bool IsMilestoneClaimed(GameMilestone milestone)
	{
		int index = Array.IndexOf(Milestones, milestone);
		return GlobalSettings.LoadMilestoneClaimed(index);
	}

	/// <summary>
	/// Reward first, then the in-memory and persisted flags, then the sound; a milestone not in the
	/// array only logs an error.
	/// </summary>
	public void ClaimMilestone(GameMilestone milestone)
	{
		int index = Array.IndexOf(Milestones, milestone);
		if(index != -1) {
			Bank.EarnFromReward(milestone);
			MilestonesClaimed[index] = true;
			GlobalSettings.SaveMilestoneClaimed(index, true);
			
			AudioManager.Instance.PlayBuySound();
		}	else {
			Debug.LogError("Error with claimMilestone " + milestone + " got index " + index);
		}
	}

	
	/// <summary>
	/// Each call adds one more handler per tool, so linking twice would add progress twice per
	/// effect.
	/// </summary>
	private void LinkToolEffectEvents() 
	{
		foreach(Tool t in GameActionElements.Tools) {
			t.DoToolEffect += this.Progress.AddProgress;
		}
	}
	
	/// <summary>
	/// Fifteen boosters in a fixed order; CreateAllBoosters runs before EasyLoad in Load, so states
	/// loaded there apply to boosters in this order.
	/// </summary>
	private void CreateAllBoosters()
	{
		GameActionElements.AllBoosters.Add(new ToolCooldownBoost(0, 1.0f, 4));
		GameActionElements.AllBoosters.Add(new ToolEffectBoost(0, 1, 8));
		GameActionElements.AllBoosters.Add(new BankLumpSumBoost(300000, 7));
        GameActionElements.AllBoosters.Add(new ProgressOnceBoost(150000, 10));
		
		GameActionElements.AllBoosters.Add(new ToolCooldownBoost(1, 0.5f, 9));
		GameActionElements.AllBoosters.Add(new ToolEffectBoost(1, 2, 1));
		GameActionElements.AllBoosters.Add(new BankLumpSumBoost(2500000, 14));
        GameActionElements.AllBoosters.Add(new ProgressOnceBoost(500000, 11));
		
		GameActionElements.AllBoosters.Add(new ToolCooldownBoost(2, 4f, 5));
		GameActionElements.AllBoosters.Add(new ToolEffectBoost(2, 5, 6));
		GameActionElements.AllBoosters.Add(new BankLumpSumBoost(10000000, 12));
        GameActionElements.AllBoosters.Add(new ProgressOnceBoost(1000000, 15));
		
		GameActionElements.AllBoosters.Add(new ToolCooldownBoost(3, 1.0f, 3));
		GameActionElements.AllBoosters.Add(new ToolEffectBoost(3, 5, 2));
		GameActionElements.AllBoosters.Add(new BankLumpSumBoost(20000000, 13));
	}
}
