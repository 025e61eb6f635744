using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Brararix.Tests
{
	public class TunnelTests
	{
		/// A player coming back to a saved game at 1234.567 m with 200 TBMs (1 m each 4 s) and 10 explosives.
		static App Continue(string extra = "") { return App.Saved("pk_progress\ti:1234567\npk_tool_quantity_4\ti:200\npk_tool_quantity_3\ti:10\n" + extra); }

		/// All 15 boosters spent: no crystal drops (a hovering crystal opens BoosterClaim, which pauses the game).
		static readonly string NoBoosters = App.AllBoostersSpent;

		/// <summary>
		/// Z and Y read one component of "position (x, y, z)" with the invariant culture;
		/// float.Parse throws if the object has no position line.
		/// </summary>
		static float Z(string inspect) { return float.Parse(Regex.Match(inspect, @"position \([-\d.]+, [-\d.]+, ([-\d.]+)\)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture); }

		static float Y(string inspect) { return float.Parse(Regex.Match(inspect, @"position \([-\d.]+, ([-\d.]+),").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture); }

		/// Waits in small steps until the inspected object shows the pattern.
		static bool WaitFor(App app, string obj, string pattern, float seconds)
		{
			// Polls every 0.2 s until the pattern matches or the time is used up; on false the
			// caller's assert fails with its message.
			for (float t = 0; t < seconds; t += 0.2f)
				if (Regex.IsMatch(app.Do("wait 0.2", "inspect " + obj), pattern)) return true;
			return false;
		}

		[Fact]
		public void ProgressMovesTheFrontTheWallsAndTheCameraAndExplosivesShakeIt()
		{
			App app = Continue(NoBoosters);
			float pivot = Z(app.Do("inspect EndPivot")), camera = Z(app.Do("inspect GameCamera"));
			app.Do("wait 8");
			// 8 s is two TBM cycles at 1 m each, so +2 m, compared to 2 decimals.
			Assert.Equal(pivot + 2f, Z(app.Do("inspect EndPivot")), 2);
			Assert.True(Z(app.Do("inspect GameCamera")) > camera);
			// z 1.43 is the first stone wall's place on loading; the lookahead matches any other
			// z.
			Assert.True(WaitFor(app, "StoneWall(Clone)", @"position \(0\.00, 0\.00, (?!1\.43)", 10), "the passed walls went back to the pool and came again at the far end");
			// (0.50, -2.70) is the camera's resting position; any other position means the
			// explosive shook it.
			Assert.True(WaitFor(app, "Camera", @"position \((?!0\.50, -2\.70)", 20), "the explosive shakes the camera");
		}

		[Fact]
		public void TheTbmPlaysItsEffectAndEachToolItsSoundUnlessMuted()
		{
			App app = Continue();
			Assert.True(WaitFor(app, "Cutter0", @"\btime = [1-9]", 5));
			Assert.Contains("clip = tool_tbm", app.Do("inspect AudioPlayer(Clone)"));

			app = Continue("pk_soundMuted\ti:1\n");
			Assert.True(WaitFor(app, "Cutter0", @"\btime = [1-9]", 5));
			Assert.DoesNotContain("clip = tool", app.Do("inspect AudioPlayer(Clone)"));
		}

		[Fact]
		public void TheCrystalFromADroppedBoosterFliesHoversAndIsClaimedByTaps()
		{
			App app = Continue();
			// An empty crystal reference means the crystal is out of TunnelManager; "\r" is
			// removed so "\n" matches.
			Assert.Contains("crystal = \n", app.Do("inspect TunnelManager").Replace("\r", ""));
			Assert.True(WaitFor(app, "Crystal", "HoveringPosition/Crystal active", 10));
			Assert.Contains("[panel BoosterClaim]", app.Do("wait 1", "screen"));
			Assert.Contains("State = Paused", app.Do("inspect GameManager"));
			// openTabCount (5) taps punch it, the next one breaks it open
			app.Do("tap Crystal", "tap Crystal", "tap Crystal", "tap Crystal", "tap Crystal");
			Assert.Contains("HoveringPosition/Crystal active", app.Do("inspect Crystal"));
			string detail = app.Do("tap Crystal", "wait 3", "screen");
			Assert.Contains("[panel BoosterInfoDetail]", detail);
			Assert.Contains("text EffectTitle: Pickel", detail);
			Assert.Contains("TunnelManager/Crystal inactive", app.Do("inspect Crystal"));
			Assert.Contains("crystal = Crystal", app.Do("inspect TunnelManager"));
			Assert.Contains("[panel Game]", app.Do("click BackButton", "wait 2", "screen"));
			// A drop comes every 20 s, so 25 s is enough.
			Assert.True(WaitFor(app, "TunnelManager", "crystal = \r?\n", 25), "the next booster drop takes the crystal again");
			app.Do("pause");
			// Pausing writes the prefs, so the claim shows in them.
			Assert.Contains("pk_booster0\ti:2", app.Prefs());
		}

		[Fact]
		public void ComingBackBuildsBothWallsAtTheSavedPosition()
		{
			// 1234.567 m: the stone face (1 m walls) ends at wall 1236, the lining (2 m walls) at 1238; the tunnel is moved back by 1234.57 m
			App app = Continue(NoBoosters);
			// 1236 − 1234.567 ≈ 1.43, and for the lining 1238 − 1234.567 ≈ 3.43.
			Assert.Contains("position (0.00, 0.00, 1.43)", app.Do("inspect StoneWall(Clone)"));
			Assert.Contains("position (0.00, 0.00, 3.43)", app.Do("inspect SegmentWall(Clone)"));
			Assert.Contains("position (0.00, 0.00, -1234.57)", app.Do("inspect TunnelManager"));
			// two TBM cycles later (1236.567 m) the app goes to the background and back: the face is rebuilt from wall 1236 to 1238
			app.Do("wait 8");
			Assert.Contains("position (0.00, 0.00, 1.43)", app.Do("inspect StoneWall(Clone)"));
			app.Do("pause", "resume");
			Assert.Contains("position (0.00, 0.00, 3.43)", app.Do("inspect StoneWall(Clone)"));
		}

		[Fact]
		public void ADigPlaysThePickEffectWhereTheScreenIsTouched()
		{
			// the dig button covers the upper half of the screen: the touch at its middle is well above the view's centre
			App app = Continue(NoBoosters);
			float camera = Y(app.Do("inspect Camera"));
			Assert.Contains("enabled = True", app.Do("click DigButton", "inspect PickelVisualEffect"));
			// The pick effect sits more than 3 units above the camera, where the touch was.
			Assert.True(Y(app.Do("inspect Pickel")) > camera + 3f);
			Assert.Contains("enabled = False", app.Do("wait 1", "inspect PickelVisualEffect"));
		}

		[Fact]
		public void LeavingStopsTheSoundsAndComingBackBuildsTheWallsWhereTheGameWasLeft()
		{
			App app = Continue(NoBoosters);
			Assert.Contains("isPlaying = True", app.Do("inspect BackgroundSound"));
			app.Do("wait 8", "click BackButton", "wait 3");
			Assert.Contains("isPlaying = False", app.Do("inspect BackgroundSound"));
			app.Do("click gameContinueButton", "wait 5");
			Assert.Contains("isPlaying = True", app.Do("inspect BackgroundSound"));
			// Two cycles of 1 m moved the tunnel back from −1234.57 to −1236.57.
			Assert.Contains("position (0.00, 0.00, -1236.57)", app.Do("inspect TunnelManager"));
			Assert.Contains("position (0.00, 0.00, 1.43)", app.Do("inspect StoneWall(Clone)"));
		}

		[Fact]
		public void ThePoolAdoptsTheWallPlacedInTheSceneAndLendsItWhenAWallIsPassed()
		{
			App app = Continue();
			// The wall placed in the scene is taken into the pool and starts switched off.
			Assert.Contains("StoneWallManager/StoneWall inactive", app.Do("inspect StoneWallManager/StoneWall"));
			app.Do("wait 4");
			// After one 4 s cycle (1 m) a wall has been passed, and the scene wall is lent 1 m
			// past 1.43, at 2.43.
			Assert.Contains("StoneWallManager/StoneWall active position (0.00, 0.00, 2.43)", app.Do("inspect StoneWallManager/StoneWall"));
		}
	}
}
