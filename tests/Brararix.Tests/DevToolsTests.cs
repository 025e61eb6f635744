/*
 * Checks the development cheats, the development-only prefabs, editor context menus, screen- and
 * language-dependent images, the VR HUD and dust, the line test, the POI factory and the gizmos,
 * each through App's text commands ("gui", "guitype", "menu", "inspect", "gizmos", "material").
 * Field pulls one property value out of an inspect listing. Game starts a new game from the hub,
 * and Race enters the VR race with pk_vr_tutorial preset to 1. A test that starts a second App
 * checks the same feature without "--development" or with other screen options.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Brararix.Tests
{
	public class DevToolsTests
	{

		/// <summary>
		/// Matches a newline, four spaces of indentation, then "name = value", and takes the value
		/// up to the line end, whether it ends in \n or \r\n. A missing property gives "", because
		/// a failed match's group value is empty.
		/// </summary>
		static string Field(string inspect, string name) { return Regex.Match(inspect, @"\n    " + name + @" = (.*)\r?\n").Groups[1].Value; }

		static App Game(params string[] options)
		{
			// A null data folder makes App use a fresh temp folder, and the options follow
			// "--data" on the player's command line.
			App app = new App(null, options);
			app.Do("click ToGameHubButton", "wait 2", "click gameNewButton", "wait 5");
			return app;
		}

		[Fact]
		public void TheCheatMenusSetBankProgressTutorialAndBoostersOnlyInADevelopmentRun()
		{
			App app = Game("--development");
			Assert.Contains("[gui] [button] Set Bank Amount", app.Do("gui Open", "screen"));
			app.Do("guitype 0 5000", "gui Set Bank Amount", "wait 1");
			// The bank amount is shown with an apostrophe as thousands separator, so 5000 appears
			// as "5'000".
			Assert.Contains("5'000", Field(app.Do("inspect BankAmount"), "text"));
			app.Do("guitype 1 300", "gui Set delta Progress", "wait 1");
			Assert.NotEqual("0mm", Field(app.Do("inspect Distance"), "text"));
			app.Do("gui Unlock all boosters", "wait 1");
			string hub = app.Do("click Game/Top/BackButton", "wait 3", "screen");
			// After "Unlock all boosters" and leaving the game, no booster is saved with the value
			// 0 or 1.
			Assert.DoesNotMatch(@"pk_booster\d+\ti:[01]\n", app.Prefs());
			Assert.Contains("[gui] [button] set tutorial start", hub);
			app.Do("guitype 0 2000", "gui Set Saved Progress", "gui set tutorial start");
			Assert.Contains("pk_progress\ti:2000", app.Prefs());
			Assert.Contains("TUTORIAL_STATE\ti:0", app.Prefs());
			app.Do("gui set tutorial done", "gui unlock all boosters");
			Assert.Contains("TUTORIAL_STATE\ti:9", app.Prefs());
			// The [^3] right after "i:" fails the test for any booster saved with a first digit
			// other than 3.
			Assert.DoesNotMatch(@"pk_booster\d+\ti:[^3]", app.Prefs());
			string continued = app.Do("wait 1", "click gameContinueButton", "wait 5", "screen");
			// Saved progress 2000 is shown as "2m 0mm", so progress counts millimetres: 2000 mm is
			// 2 m and 0 mm.
			Assert.Contains("text Distance: 2m 0mm", continued);
			Assert.DoesNotContain("Tippe auf den Knopf", continued);
			app.Do("click Game/Top/BackButton", "wait 3", "gui delete all playerprefs");
			Assert.DoesNotContain("pk_progress", app.Prefs());
			Assert.DoesNotContain("set tutorial start", app.Do("wait 1", "screen"));

			// The same game without "--development" shows no cheat GUI, neither in the game nor in
			// the hub.
			app = Game();
			Assert.DoesNotContain("[gui]", app.Do("screen"));
			Assert.DoesNotContain("[gui]", app.Do("click Game/Top/BackButton", "wait 3", "screen"));
		}

		[Fact]
		public void TheCheatFieldsIgnoreWhatIsNoNumberAndTheProgressFieldHoldsSevenDigits()
		{
			App app = Game("--development");
			app.Do("gui Open", "guitype 0 viel", "gui Set Bank Amount", "wait 1");
			// "viel" is not a number, so the bank stays at 0, shown as "0.–".
			Assert.Equal("0.–", Field(app.Do("inspect BankAmount"), "text"));
			// Nine typed digits are cut to the field's seven: 123456789 becomes 1234567.
			Assert.Contains("[field 1] 1234567", app.Do("guitype 1 123456789", "screen"));
		}

		[Fact]
		public void TheDevelopmentPrefabsRunOnlyInADevelopmentRun()
		{
			App app = new App(null, "--development");
			// For i from 0 to 3 the ids run from 100 to 103 and the delays from 10 to 40 seconds,
			// e.g. i = 2 gives "[notification 102 in 00:00:30] notification 2".
			for (int i = 0; i < 4; i++) Assert.Contains("[notification " + (100 + i) + " in 00:00:" + (10 * (i + 1)) + "] notification " + i, app.Boot);
			Assert.Contains("FPSDropWorker active", app.Do("wait 1", "inspect FPSDropWorker"));
			Assert.Contains("no object", app.Do("inspect BFFpsCounter"));

			app = new App();
			Assert.DoesNotContain("notification", app.Boot);
			Assert.Contains("no object", app.Do("inspect FPSDropWorker"));
		}

		[Fact]
		public void TheEditorsContextMenusFitPanelsStyleTextsJumpToMilestonesAndSetUpWalls()
		{
			App app = Game();
			// Fitting sets Game's size to the 1080 by 1920 canvas.
			Assert.Contains("size (1080.0, 1920.0)", app.Do("menu Game Fit Size to Canvas", "inspect Game"));
			app.Do("menu Milestone1 JumpInFrontOfMilestone", "wait 1");
			// The jump places the run just short of the milestone, so the distance starts with
			// "7km 999m".
			Assert.StartsWith("7km 999m", Field(app.Do("inspect Distance"), "text"));

			string before = app.Do("inspect SegmentWall(Clone)");
			Assert.Contains("singleStoneLinks = [12]", before);
			app.Do("menu SegmentWall(Clone) Find and Setup Stones in Child Transforms", "menu SegmentWall(Clone) Setup Stones and Groups");
			// Running both setup menus leaves singleStoneLinks at 12, the same as before them.
			Assert.Contains("singleStoneLinks = [12]", app.Do("inspect SegmentWall(Clone)"));
			// The menu's output echoes the command it ran.
			Assert.Contains("menu Calculate mass for stone", app.Do("menu Stone3 Calculate mass for stone"));

			app = new App();
			app.Do("menu FlavourText Set Text size", "menu FlavourText Set Color to Component");
			string flavour = app.Do("inspect FlavourText");
			Assert.Equal("52", Field(flavour, "fontSize"));
			Assert.Equal("RGBA(0.318, 0.318, 0.318, 1.000)", Field(flavour, "color"));
		}

		[Fact]
		public void ScreenAndLanguageDecideWhichImagesAndTextsShow()
		{
			App app = new App();
			// The leading space keeps " active" from also matching "inactive".
			Assert.Contains(" active", app.Do("inspect PhoneBackground"));
			Assert.Contains("no object", app.Do("inspect TabletBackground"));
			Assert.Contains("inactive", app.Do("inspect WideScreenBorder"));
			Assert.Contains("Image (disabled)", app.Do("inspect LogoEN"));
			Assert.DoesNotContain("(disabled)", app.Do("inspect LogoDE"));
			Assert.Contains("text paragraphPrefab(Clone): Brararix ist die App", app.Do("click MenuImpressumButton", "wait 2", "screen"));

			// A 2048x1536 screen at 264 dpi counts as a tablet, and English swaps the logo and
			// gives the Impressum panel the heading "Imprint".
			app = new App(null, "--screen", "2048x1536", "--dpi", "264", "--language", "en");
			Assert.Contains("no object", app.Do("inspect PhoneBackground"));
			Assert.Contains(" active", app.Do("inspect TabletBackground"));
			Assert.Contains(" active", app.Do("inspect WideScreenBorder"));
			Assert.DoesNotContain("(disabled)", app.Do("inspect LogoEN"));
			Assert.Contains("text headingPrefab(Clone): Imprint", app.Do("click MenuImpressumButton", "wait 2", "screen"));
		}

		[Fact]
		public void ALowResolutionScreenCountsAsAPhoneWhateverItsSize()
		{
			// A large screen at only 100 dpi still gets the phone background.
			App app = new App(null, "--screen", "1024x700", "--dpi", "100");
			Assert.Contains(" active", app.Do("inspect PhoneBackground"));
			Assert.Contains("no object", app.Do("inspect TabletBackground"));
		}

		[Fact]
		public void TheHudFollowsTheCameraTheTerrainIsCombinedAndTheDustIsTweened()
		{
			App app = App.WithPrefs("pk_vr_tutorial\ti:1\n");
			string entered = app.Do("click ToVirtualBrararixButton", "wait 3", "click StartMobileButton", "wait 3");
			Assert.Matches(@"\n3\r?\ntile0 \(Mesh\)\r?\ntile1 \(Mesh\)", entered);
			Assert.DoesNotContain("sharedMesh = null", app.Do("inspect Terrain"));
			// Parsed with the invariant culture because inspect prints a dot as the decimal
			// separator.
			float lifetime = float.Parse(Field(app.Do("inspect Dust"), "startLifetime"), System.Globalization.CultureInfo.InvariantCulture);
			// While the tween runs, the lifetime lies strictly between its two ends, 1 and 5.
			Assert.InRange(lifetime, 1.01f, 4.99f);
			string dust = app.Do("wait 5", "inspect Dust");
			Assert.Equal("5", Field(dust, "startLifetime"));
			Assert.Equal("1", Field(dust, "gravityModifier"));
			Assert.InRange(int.Parse(Field(dust, "particleCount")), 101, 250); // more than 10 a second for 5 s could hold: the rate rose to 50

			app.Do("look GalleryButton", "wait 0.1");
			// Just after looking at GalleryButton the HUD has not turned yet; after 4 more seconds
			// it has reached a yaw of 26.5.
			Assert.DoesNotContain("rotation (-0.00, 26.5", app.Do("inspect HUD"));
			Assert.Contains("rotation (-0.00, 26.5", app.Do("wait 4", "inspect HUD"));
		}
		static App Race(params string[] options)
		{
			App app = App.WithPrefs("pk_vr_tutorial\ti:1\n", options);
			app.Do("click ToVirtualBrararixButton", "wait 3", "click StartMobileButton", "wait 4", "tap RaceButton", "wait 4");
			return app;
		}

		[Fact]
		public void TheLineTestTakesItsThirtyLinesFromTheDispenserOnlyInADevelopmentRun()
		{
			// A development run shows 31 line materials, and a run without the line test shows 10.
			Assert.Equal(31, Regex.Matches(Race("--development").Do("material VectrosityLine"), "VectrosityLine/VectrosityLine:").Count);
			App app = Race();
			Assert.Equal(10, Regex.Matches(app.Do("material VectrosityLine"), "VectrosityLine/VectrosityLine:").Count);
			Assert.Contains("no object", app.Do("inspect LineTest"));
		}

		[Fact]
		public void ThePOIFactoryPlacesTheTablesPOIsAndPathByTheirLV03CoordinatesAndReplacesTheOldOnes()
		{
			App app = Race();
			app.Do("menu POIFactory Create Transform Waypoints");
			// The transform waypoints are created at their LV03 positions mapped into the scene,
			// e.g. Waypoint_Transform_2 at (100, 14, -170).
			Assert.Contains("POIPath/Waypoint_Transform_2 active position (100.00, 14.00, -170.00)", app.Do("inspect Waypoint_Transform_2"));
			// Running the menu twice must replace the first POIs rather than duplicate them; the
			// NOWHERE entry cannot be placed and is logged.
			Assert.Contains("Could not create POI: NOWHERE", app.Do("menu POIFactory Create POIs from Table", "menu POIFactory Create POIs from Table"));
			string sedrun = app.Do("inspect POIFactory/Landmark-SEDRUN");
			Assert.Contains("active position (101.00, 14.00, -172.00)", sedrun);
			Assert.Contains("poiInformation = Panel", sedrun);
			Assert.Contains("scale (0.10, 0.10, 0.10)", app.Do("inspect POIFactory/Landmark-SEDRUN/Panel"));
			Assert.Contains("position (0.00, 4.60, 0.00)", app.Do("inspect POIFactory/Transform-PORTAL_ERSTFELD"));

			app.Do("menu POIFactory Create POI Path from Table", "menu POIFactory Create POI Path from Table");
			// Creating the path from the table removes the earlier transform waypoints.
			Assert.Contains("no object", app.Do("inspect Waypoint_Transform_2"));
			string bodio = app.Do("inspect POIPath/Transform-PORTAL_BODIO");
			Assert.Contains("position (216.00, 3.30, -522.00)", bodio);
			// The path point keeps its LV03 east coordinate, 714000.
			Assert.Contains("east = 714000", bodio);
		}

		[Fact]
		public void TheGizmosDrawThePathTheViewpointAndTheMarkersAndTheViewpointTakesTheHead()
		{
			App app = Race();
			// The path gizmo is a green line from (0, 5, 0) to the first waypoint.
			Assert.Contains("[gizmo RGBA(0.000, 1.000, 0.000, 1.000)] line (0.00, 5.00, 0.00) -> (100.00, 14.00, -170.00)", app.Do("gizmos POIPath"));
			string view = app.Do("gizmos RaceDirector");
			Assert.Contains("wire cube at (0.00, 50.00, 250.00) size (10.00, 10.00, 10.00)", view);
			Assert.Contains("frustum at (0.00, 50.00, 250.00) fov 60", view);
			Assert.Contains("wire sphere at (0.00, 20.00, 400.00)", app.Do("gizmos FinishPOI"));
			// Adopting the viewpoint moves Head to the viewpoint's position (0, 50, 250).
			Assert.Contains("Head active position (0.00, 50.00, 250.00)", app.Do("menu ViewPoint Camera: adopt this viewpoint", "inspect Head"));
		}
	}
}
