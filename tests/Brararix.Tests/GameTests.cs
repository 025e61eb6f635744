/*
 * Drives the app through scripted App.Do commands (click, tap, wait, inspect, screen, gui cheats,
 * pause and resume) and asserts on the text they return; the last test calls the UnitStrings
 * formatters directly. NewGame and Continue do the usual start, and App.Saved starts from prepared
 * prefs. Text and Scale read one field out of an inspect dump with a regex, so they depend on that
 * dump's layout. Cheat types into the cheat GUI, which is open only after a development NewGame or
 * a Continue.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using Xunit;

namespace Brararix.Tests
{
	public class GameTests
	{
		/// The app started (a development run has the cheat menu) and a new game opened from the game hub.
		static App NewGame(bool development = true)
		{
			// Only the development run gets the --development argument, and only then is the cheat
			// GUI opened, so tests that call NewGame(false) can't use Cheat.
			App app = development ? new App(null, "--development") : new App();
			// The waits let each panel transition finish, because a panel opened during a
			// transition is ignored (see LauncherTests).
			app.Do("click ToGameHubButton", "wait 2", "click gameNewButton", "wait 5");
			if (development) app.Do("gui Open");
			return app;
		}

		/// <summary>
		/// Restarts the app and resumes the saved game, so the caller must leave the game first
		/// (BackButton, wait) for it to be saved, and must go on with the returned App.
		/// </summary>
		static App Continue(App app)
		{
			app = app.Restart("--development");
			app.Do("click ToGameHubButton", "wait 2", "click gameContinueButton", "wait 5", "gui Open");
			return app;
		}

		/// Waits for the dropped booster's crystal to come out of the face and hover (BoosterClaim), taps it open
		/// and returns the booster's detail page.
		static string ClaimCrystal(App app)
		{
			// Polls every 0.5 s up to 120 times (about 60 s) until the crystal hovers; the loop
			// body is empty because the condition does the work. On a timeout nothing is thrown
			// here, and the later asserts fail instead.
			for (int i = 0; i < 120 && !app.Do("wait 0.5", "inspect Crystal").Contains("HoveringPosition/Crystal active"); i++) { }
			// Five taps punch the crystal and the sixth breaks it open; the 3 s wait lets the
			// detail page come in.
			return app.Do("wait 1", "tap Crystal", "tap Crystal", "tap Crystal", "tap Crystal", "tap Crystal", "tap Crystal", "wait 3", "screen");
		}

		/// The text shown by a Text object.
		static string Text(App app, string path) { return Regex.Match(app.Do("inspect " + path), @"\n    text = (.*)\r?\n").Groups[1].Value; }

		/// <summary>
		/// Reads only the x component of the scale: 1 means a dialog or menu is shown, 0 that it is
		/// hidden. InvariantCulture keeps the '.' decimal parsing on any machine locale.
		/// </summary>
		static float Scale(App app, string path) { return float.Parse(Regex.Match(app.Do("inspect " + path), @"scale \(([-\d.]+),").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture); }

		/// <summary>
		/// field is the index of the cheat GUI's text box: 0 for the bank amount and 1 for the
		/// progress delta, in the calls below.
		/// </summary>
		static void Cheat(App app, string button, int field, string value) { app.Do("guitype " + field + " " + value, "gui " + button, "wait 1"); }

		/// <summary>
		/// This path can be clicked only while Tool1's foldout is open, that is after its ToolBar
		/// has been clicked.
		/// </summary>
		const string Buy1 = "Tool1/UnlockedFoldout/BuyButton";

		[Fact]
		public void ANewGameRunsItsToolsAndShowsDistanceSpeedAndBank()
		{
			App app = NewGame();
			Assert.Contains("[panel Game]", app.Do("screen"));
			Assert.Contains("State = Running", app.Do("inspect GameManager"));
			Cheat(app, "Set Bank Amount", 0, "200");
			// Worked numbers: the bank of 200 minus the price of 150 leaves 50. One cycle of 10.5
			// s digs 1 mm, which adds one more to make the 51 below, and the speed is 0.1 mm/s.
			app.Do("click Tool1/ToolBar", "click " + Buy1, "wait 10.5");
			Assert.Equal("1mm", Text(app, "Distance"));
			Assert.Equal("0.1 mm/s", Text(app, "ProgressView/Speed"));
			Assert.Equal("51.–", Text(app, "BankAmount"));
		}

		[Fact]
		public void DiggingAddsProgressAndMoneyAtMostTwentyTimesASecond()
		{
			App app = NewGame(false);
			// The first two clicks come at the same moment and count once under the 20-per-second
			// limit. The click 0.1 s later counts, so three clicks give 2 mm and 2 of money.
			app.Do("click DigButton", "click DigButton", "wait 0.1", "click DigButton", "wait 1");
			Assert.Equal("2mm", Text(app, "Distance"));
			Assert.Equal("2.–", Text(app, "BankAmount"));
		}

		[Fact]
		public void BuyingAToolSpendsTheMoneyAndRaisesQuantityAndPriceAlongTheCurve()
		{
			App app = NewGame();
			// 473 is exactly the price of three buys along the curve, so the bank ends at 0 and a
			// fourth buy is refused.
			Cheat(app, "Set Bank Amount", 0, "473");
			// a tool's foldout shows only after its tool bar is touched
			Assert.DoesNotContain("BuyButton", app.Do("screen"));
			// Removing \r lets the expected "\n" match on either line ending.
			Assert.Contains("button BuyButton \"150.–\"\n", app.Do("click Tool1/ToolBar", "wait 1", "screen").Replace("\r", ""));
			app.Do("click " + Buy1, "click " + Buy1, "click " + Buy1, "wait 1");
			Assert.Equal("Anzahl: 3", Text(app, "Tool1/ToolBar/Quantity"));
			Assert.Contains("fontSize = 35", app.Do("inspect Tool1/ToolBar/Quantity"));
			Assert.Equal("174.–", Text(app, "Tool1/UnlockedFoldout/BuyButton/Price"));
			Assert.Equal("0.–", Text(app, "BankAmount"));
			Assert.Contains("not clickable", app.Do("click " + Buy1));
			Assert.Equal("1m", Text(app, "Tool2/LockedFoldout/UnlockAt"));
			Assert.Equal("1km", Text(app, "Tool4/LockedFoldout/UnlockAt"));
			// a locked tool opens its locked foldout only: its buy button can't be pressed, even with the money
			Cheat(app, "Set Bank Amount", 0, "100000");
			Assert.Contains("text UnlockAt: 1km", app.Do("click Tool4/ToolBar", "wait 1", "screen"));
			Assert.Contains("not clickable", app.Do("click Tool4/UnlockedFoldout/BuyButton"));
			Assert.Equal("Anzahl: 0", Text(app, "Tool4/ToolBar/Quantity"));
			// the tool bar opens and closes the foldout; a touch outside the tool closes it too, also one on
			// another tool's bar, which opens that tool's foldout
			Assert.Contains("FoldoutOpen: True", app.Do("click Tool2/ToolBar", "wait 1", "inspect Tool2"));
			Assert.Contains("FoldoutOpen: False", app.Do("click Tool2/ToolBar", "wait 1", "inspect Tool2"));
			// A touch on the dig button, outside the tool, closes the foldout that was just
			// opened.
			Assert.Contains("FoldoutOpen: False", app.Do("click Tool2/ToolBar", "click DigButton", "wait 1", "inspect Tool2"));
			Assert.Contains("FoldoutOpen: False", app.Do("click Tool2/ToolBar", "click Tool1/ToolBar", "wait 1", "inspect Tool2"));
			Assert.Contains("FoldoutOpen: True", app.Do("inspect Tool1"));
		}

		[Fact]
		public void AReachedMilestoneOpensAndItsRewardIsClaimedOnceAlsoAfterARestart()
		{
			App app = NewGame();
			Assert.Equal("Noch 8km", Text(app, "Milestone1/Menu/DistanceLabel"));
			Assert.Contains("color = RGBA(0.784, 0.784, 0.784, 1.000)", app.Do("inspect Milestone1/Menu/DistanceLabel"));
			// 8,000,000 mm is 8 km, the distance the first milestone asked for.
			Cheat(app, "Set delta Progress", 1, "8000000");
			Assert.Equal("Meilenstein 1 erreicht!", Text(app, "Milestone1/Menu/MilestoneTitle"));
			Assert.Equal(1f, Scale(app, "Milestone1/Menu"));
			Assert.Equal("Noch 16km", Text(app, "Milestone2/Menu/DistanceLabel"));
			app.Do("click Milestone1/Menu/RewardButton", "wait 1");
			Assert.Equal("3'000'000.–", Text(app, "BankAmount"));
			Assert.Equal("Belohnung für Meilenstein 1 abgeholt.", Text(app, "Milestone1/Menu/MilestoneText"));
			Assert.Contains("not clickable", app.Do("click Milestone1/Menu/RewardButton"));
			// One Tool1 at 150 is bought, so after the restart the bank shows 3,000,000 − 150 =
			// 2,999,850; this proves that the bank and the quantity were both saved.
			app.Do("click Tool1/ToolBar", "click " + Buy1);

			app.Do("click BackButton", "wait 3");
			app = Continue(app);
			Assert.Equal("Belohnung für Meilenstein 1 abgeholt.", Text(app, "Milestone1/Menu/MilestoneText"));
			Assert.Contains("inactive", app.Do("inspect Milestone1/Menu/RewardButton"));
			Assert.Equal("2'999'850.–", Text(app, "BankAmount"));
			Assert.Equal("Anzahl: 1", Text(app, "Tool1/ToolBar/Quantity"));
			Assert.Equal("8km 0m 0mm", Text(app, "Distance"));
		}

		[Fact]
		public void ClaimedBoostersApplyTheirEffectsAndTheCollectionOpensTheirDetails()
		{
			App app = NewGame();
			app.Do("click BoostersButton", "wait 2");
			Assert.Contains("[panel BoosterInfoCollection]", app.Do("click Booster1/OpenButton", "wait 2", "screen"));
			// The cheat claims every booster; the distance and bank asserted next come from their
			// combined effects.
			app.Do("click BackButton", "wait 2", "gui Unlock all boosters", "wait 2");
			Assert.Equal("1km 650m 0mm", Text(app, "Distance"));
			Assert.Equal("32'800'000.–", Text(app, "BankAmount"));

			string collection = app.Do("click BoostersButton", "wait 2", "screen");
			// One OpenButton for each of the 15 boosters in the collection.
			Assert.Equal(15, Regex.Matches(collection, "button OpenButton").Count);
			string detail = app.Do("click Booster1/OpenButton", "wait 2", "screen");
			Assert.Contains("[panel BoosterInfoDetail]", detail);
			Assert.Contains("Der Hauptdurchschlag gelang am 15. Oktober 2010.", detail);
			Assert.Contains("text EffectTitle: Pickel", detail);
			Assert.Contains("text EffectText: 1 Sekunden kürzere Zykluszeit.", detail);
			Assert.Contains("text Copyright: Bild: © Example AG", detail);
			Assert.Contains("fontSize = 46", app.Do("inspect Copyright"));
			Assert.Contains("texture = booster_04", app.Do("inspect BoosterImage"));
			Assert.Contains("[OpenURL] https://www.example.ch/brararix/de/booster/4", app.Do("click WebButton"));
			Assert.Contains("[panel BoosterInfoCollection]", app.Do("click BackButton", "wait 2", "screen"));

			// back in the game the tools show their boosts: the pick digs 1 mm more, 1 s faster
			app.Do("click BackButton", "wait 3");
			// The pick's base of 1 mm per 10 s cycle becomes 2 mm per 9 s with the pick booster.
			Assert.Equal("2mm", Text(app, "Tool1/UnlockedFoldout/Effect"));
			Assert.Equal("9s", Text(app, "Tool1/UnlockedFoldout/Cycle"));
		}

		[Fact]
		public void BoostersDropEveryTwentySecondsInListOrderOnceTheirThresholdIsReached()
		{
			// a saved game at 1.7 km with 200 TBMs, the first three boosters spent
			App app = App.Saved("pk_progress\ti:1700000\npk_tool_quantity_4\ti:200\npk_booster0\ti:3\npk_booster1\ti:3\npk_booster2\ti:3\n");
			// The fourth booster drops first, which shows that the list order is kept.
			Assert.Contains("text EffectTitle: Vortrieb", ClaimCrystal(app));
			app.Do("click BackButton", "wait 15");
			// "crystal = Crystal" means the crystal is back with the TunnelManager and has not
			// dropped again within 15 s.
			Assert.Contains("crystal = Crystal", app.Do("inspect TunnelManager"));
			// the fifth (from 1.6 km) 20 s after the fourth was claimed; the sixth waits for 4 km
			Assert.Contains("text EffectTitle: Bohrhammer", ClaimCrystal(app));
			// 30 s is past the 20 s interval; the crystal still stays home because the sixth
			// booster's threshold isn't reached.
			app.Do("click BackButton", "wait 30");
			Assert.Contains("crystal = Crystal", app.Do("inspect TunnelManager"));
		}

		[Fact]
		public void AtTheTargetTheGameIsSavedAndEndsWithTenTapsTheFlightAndTheContestOverlay()
		{
			// 1 m before the 57 km: 200 TBMs dig 1 m each 4 s; all boosters spent, so no crystal comes between
			App app = App.Saved("pk_progress\ti:56999000\npk_tool_quantity_4\ti:200\n" + App.AllBoostersSpent);
			Assert.Contains("[panel PreGameEnd]", app.Do("wait 6", "screen"));
			Assert.Contains("State = Ending", app.Do("inspect GameManager"));
			// The progress is saved at 56,999,999, one millimetre below 57 km.
			Assert.Contains("pk_progress\ti:56999999", app.Prefs());
			Assert.Contains("[panel GameEnd]", app.Do("click OkButton", "wait 2", "screen"));
			// Each of the first nine taps fires the pick effect and counts down from 9 to 1; the
			// tenth tap below breaks the wall.
			for (int i = 9; i > 0; i--)
			{
				Assert.Contains("enabled = True", app.Do("click FullScreenButton", "inspect PickelVisualEffect"));
				Assert.Equal("- " + i + " -", Text(app, "clickCountdownText"));
				app.Do("wait 0.3");
			}
			Assert.Contains("StoneWall(Clone) active", app.Do("inspect StoneWall(Clone)"));
			app.Do("click FullScreenButton", "wait 1");
			Assert.Contains("StoneWall(Clone) inactive", app.Do("inspect StoneWall(Clone)"));
			Assert.Contains("isPlaying = True", app.Do("inspect GameEndEffects"));
			// the camera flies out through the firework's trigger; then the white fade and the overlay (the contest is over: only OK)
			Assert.Contains("Rocket inactive", app.Do("inspect Rocket"));
			Assert.Contains("Rocket active", app.Do("wait 8", "inspect Rocket"));
			Assert.Contains("clip = firework_bang", app.Do("wait 2", "inspect AudioPlayer(Clone)"));
			string overlay = app.Do("wait 1", "screen");
			Assert.Contains("[panel WettbewerbOverlay]", overlay);
			Assert.Contains("button NoWettbewerb_OK", overlay);
			Assert.DoesNotContain("TeilnehmenButton", overlay);
			Assert.Contains("color = RGBA(1.000, 1.000, 1.000, 1.000)", app.Do("inspect whiteFadeImage"));
			Assert.Contains("State = Ended", app.Do("inspect GameManager"));
			// Reaching the end stores this contest pref as 1.
			Assert.Contains("CONTEST_CAN_PARTICIPATE\ti:1", app.Prefs());
			Assert.Contains("[panel GameHub]", app.Do("click NoWettbewerb_OK", "wait 4", "screen"));
		}

		[Fact]
		public void TheTutorialShowsItsDialogsInOrderAndKeepsItsStateOverARestart()
		{
			App app = NewGame();
			app.Do("wait 2");
			Assert.Equal(1f, Scale(app, "ExplainDigging"));
			for (int i = 0; i < 5; i++) app.Do("click DigButton", "wait 0.1");
			app.Do("wait 1");
			// Five digs 0.1 s apart all count, being within the 20-per-second limit; they close
			// ExplainDigging and open ExplainBank.
			Assert.Equal(0f, Scale(app, "ExplainDigging"));
			Assert.Equal(1f, Scale(app, "ExplainBank"));
			for (int i = 0; i < 5; i++) app.Do("click DigButton", "wait 0.1");
			app.Do("wait 1");
			Assert.Equal(0f, Scale(app, "ExplainBank"));

			app.Do("click BackButton", "wait 3");
			app = Continue(app);
			app.Do("wait 2");
			// The dialog stays closed after the restart, so the tutorial's progress was saved.
			Assert.Contains("inactive", app.Do("inspect ExplainDigging"));
			Cheat(app, "Set Bank Amount", 0, "200");
			Assert.Equal(1f, Scale(app, "ExplainBuyTool"));
			app.Do("click " + Buy1, "wait 1");
			Assert.Equal(0f, Scale(app, "ExplainBuyTool"));
			Cheat(app, "Set Bank Amount", 0, "1000");
			Assert.Equal(1f, Scale(app, "ExplainCumulateTool"));
			app.Do("click " + Buy1, "wait 1");
			Assert.Equal(0f, Scale(app, "ExplainCumulateTool"));

			// a crystal (the first booster) drops every 20 s, but only from 15 m on
			app.Do("wait 21");
			Assert.Contains("inactive", app.Do("inspect ExplainCristal"));
			// 15,000 mm is 15 m, the threshold for the first booster.
			Cheat(app, "Set delta Progress", 1, "15000");
			app.Do("wait 3");
			Assert.Equal(1f, Scale(app, "ExplainCristal"));
		}

		[Fact]
		public void LeavingSavesAndContinueResumesWithTheTimeSpentAway()
		{
			App app = NewGame();
			// Two digs 0.1 s apart give 2 mm.
			app.Do("click DigButton", "wait 0.1", "click DigButton", "wait 1");
			Assert.Contains("button gameContinueButton", app.Do("click BackButton", "wait 3", "screen"));
			Assert.Contains("State = UserSuspended", app.Do("inspect GameManager"));
			Assert.Contains("[panel Game]", app.Do("click gameContinueButton", "wait 5", "gui Open", "screen"));
			Assert.Equal("2mm", Text(app, "Distance"));

			// a tunnel boring machine digs 5 mm every 4 s, also while the app is in the background
			Cheat(app, "Set delta Progress", 1, "1000000");
			Cheat(app, "Set Bank Amount", 0, "30000");
			app.Do("click Tool4/ToolBar", "click Tool4/UnlockedFoldout/BuyButton");
			// "pause" sends the app to the background: the state becomes AppSuspended and a
			// notification is scheduled two hours ahead.
			string paused = app.Do("pause");
			Assert.Contains("State = AppSuspended", app.Do("inspect GameManager"));
			// A real sleep, because game waits don't pass while the app is suspended; 4.2 s is
			// just over one 4 s cycle.
			Thread.Sleep(4200);
			string resumed = app.Do("resume");
			// at least one whole cycle away: 5 mm for each, on top of the 2 mm dug
			int mm = int.Parse(Regex.Match(Text(app, "Distance"), @"^1km 0m (\d+)mm$").Groups[1].Value);
			// Allowed values are 2 + 5k with k ≥ 1, such as 7 or 12; the modulo check tolerates
			// extra cycles from timing.
			Assert.True(mm >= 7 && (mm - 2) % 5 == 0, mm + " mm");
			Assert.Contains("[notification 0 in 02:00:00]", paused);
			Assert.Contains("[notification 0 cancelled]", resumed);
		}

		[Fact]
		public void NotificationsAnnounceLockedToolsFirstAndNoneOnceAllAreUnlocked()
		{
			App app = NewGame();
			Cheat(app, "Set Bank Amount", 0, "30000");
			app.Do("click Tool1/ToolBar", "click " + Buy1, "click " + Buy1);
			string paused = app.Do("pause");
			Assert.Contains("[notification 0 in 02:00:00] Neues Werkzeug", paused);
			Assert.Contains("Kristall gefunden", paused);
			app.Do("resume");
			// 1 km unlocks the last locked tool, so the next notification is about buying tools
			// and no longer about a new tool.
			Cheat(app, "Set delta Progress", 1, "1000000");
			paused = app.Do("pause");
			Assert.DoesNotContain("Neues Werkzeug", paused);
			Assert.Contains("[notification 0 in 02:00:00] Werkzeuge kaufen", paused);
		}

		[Fact]
		public void UnitStringsFormatDistancesPricesAndDriveTimes()
		{
			// Distances are in millimetres: 1,200,000 is 1 km 200 m, and zero parts are dropped
			// unless the two flags keep them.
			Assert.Equal("1km 200m", UnitStrings.GetFormattedDistanceString(1200000));
			Assert.Equal("1km 5mm", UnitStrings.GetFormattedDistanceString(1000005));
			Assert.Equal("0mm", UnitStrings.GetFormattedDistanceString(0));
			Assert.Equal("1km 0m 0mm", UnitStrings.GetFormattedDistanceString(1000000, true, true));
			// Prices get apostrophe thousands separators and a ".–" ending.
			Assert.Equal("1'234'567.–", UnitStrings.GetPriceString(1234567));
			Assert.Equal("150.–", UnitStrings.GetPriceString(150));
			// 85 minutes is 1 h 25 min, with non-breaking spaces between the parts.
			Assert.Equal("1\u00A0Std.\u00A025\u00A0Min.", UnitStrings.GetFormattedDriveTimeString(85));
		}
	}
}
