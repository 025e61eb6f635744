/*
 * Drives the VR view with gaze ("look"), "trigger", "tap" and "material" commands, covering the
 * tutorial, the POI markers and panels, the race, the GBT terrain glass, the gallery, line redraws
 * and the line pool. VR starts a first visit on the tutorial, or with the tutorial pref already
 * set opens the chosen scene from the selection. Most checks look at marker scales (0 hidden, 1
 * shown, 1.5 hovered), panel activity and material dumps.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace Brararix.Tests
{
	public class VRContentTests
	{
		/// The mobile VR view on the tutorial (a first visit), or on a scene chosen in the selection.
		static App VR(string sceneButton = null)
		{
			// Setting pk_vr_tutorial to 1, the value the finished tutorial writes, skips the
			// tutorial and leads to the selection.
			App app = App.WithPrefs(sceneButton != null ? "pk_vr_tutorial\ti:1\n" : "");
			app.Do("click ToVirtualBrararixButton", "wait 3", "click StartMobileButton", "wait 4");
			if (sceneButton != null) app.Do("tap " + sceneButton, "wait 4");
			return app;
		}

		/// <summary>
		/// Counts regex matches, used on the material dump of the pooled lines.
		/// </summary>
		static int Count(string text, string pattern) { return Regex.Matches(text, pattern).Count; }


		/// <summary>
		/// Each pooled line prints one "VectrosityLine: " entry with its material and whether it is
		/// drawn.
		/// </summary>
		const string Lines = "material VectrosityLineDispenser/VectrosityLine/VectrosityLine";

		[Fact]
		public void TheTutorialOpensTheFirstPoiShowsTheNavigationAfterTwoSecondsAndItsTriggerCompletesIt()
		{
			App app = VR();
			Assert.Contains("Text (disabled)", app.Do("inspect WelcomePOI/Panel/VRText"));
			Assert.Contains("Schau auf die Markierung", app.Do("inspect WelcomePOI/Panel/TouchText"));
			// The 1 s after "look" gives the gaze time to hover before the trigger.
			app.Do("look FirstPOI", "wait 1", "trigger", "wait 1");
			Assert.Contains(" inactive", app.Do("inspect WelcomePOI/Panel"));
			Assert.Contains("scale (0.00, 0.00, 0.00)", app.Do("inspect NavigationPOI/Pivot/Marker"));
			// The navigation marker grows from 0 to full size 2 s after the first POI is done.
			Assert.Contains("scale (1.00, 1.00, 1.00)", app.Do("wait 2", "inspect NavigationPOI/Pivot/Marker"));
			Assert.DoesNotContain("pk_vr_tutorial\ti:1", app.Prefs());
			app.Do("look NavigationPOI", "wait 1", "trigger", "wait 1");
			Assert.Matches(@"text = [\d.]+\u00A0km", app.Do("inspect NavigationPOI/Panel/Distance"));
			// The tutorial pref is written only once the navigation POI is triggered.
			Assert.Contains("pk_vr_tutorial\ti:1", app.Prefs());
			Assert.Contains("HUDMenu inactive", app.Do("inspect HUDMenu"));
			Assert.Contains("HUDMenu active", app.Do("wait 4", "inspect HUDMenu"));
			Assert.Contains("text = Gut gemacht!", app.Do("inspect EndPOI/Panel/Title"));
			// Going on to the selection removes the TutorialDirector.
			Assert.Contains("no object 'TutorialDirector'", app.Do("look ToSelectionButton", "wait 1", "trigger", "wait 4", "inspect TutorialDirector"));
		}

		[Fact]
		public void GazeHoversAMarkerTheButtonOpensItsPanelAndClosingOrLookingAwayReturnsIt()
		{
			App app = VR("DiretissimaButton");
			Assert.Contains("scale (1.50, 1.50, 1.50)", app.Do("look TempPOI", "wait 1", "inspect TempPOI/Pivot/Marker"));
			app.Do("trigger", "wait 1");
			Assert.Contains("text = Temperatur", app.Do("inspect TempPOI/Panel/Title"));
			Assert.Contains("text = Im Fels wurden bis zu 46", app.Do("inspect TempPOI/Panel/Text"));
			Assert.Contains("TempPOI/Panel active", app.Do("look TempPOI/Panel/Title", "wait 1", "inspect TempPOI/Panel"));
			// A trigger on the hovered marker closes its panel; the marker stays hovered at 1.5.
			Assert.Contains("TempPOI/Panel inactive", app.Do("look TempPOI", "trigger", "wait 1", "inspect TempPOI/Panel"));
			Assert.Contains("scale (1.50, 1.50, 1.50)", app.Do("inspect TempPOI/Pivot/Marker"));
			app.Do("trigger", "wait 1");
			// Looking away keeps the panel for a moment (still open after 0.2 s); it closes within
			// 1 s and the marker goes back to 1.
			Assert.Contains("TempPOI/Panel active", app.Do("look GBTPOI", "wait 0.2", "inspect TempPOI/Panel"));
			Assert.Contains("TempPOI/Panel inactive", app.Do("wait 1", "inspect TempPOI/Panel"));
			Assert.Contains("scale (1.00, 1.00, 1.00)", app.Do("inspect TempPOI/Pivot/Marker"));
		}

		[Fact]
		public void TheRaceStartsWithTheTriggerCountsDownAndTheTablesShowEachRoutesTime()
		{
			App app = VR("RaceButton");
			// The first trigger closes the welcome panel and shows the arrow.
			Assert.Contains("ArrowDown active", app.Do("trigger", "wait 1", "inspect ArrowDown"));
			string zeppelin = app.Do("inspect ZeppelinGBT");
			app.Do("look StartRaceTrigger", "wait 1", "trigger", "wait 1");
			Assert.Contains("text = 2", app.Do("inspect StartRaceTrigger/Panel/Countdown"));
			// Once the race starts, the zeppelin's inspect dump differs, so it has moved.
			Assert.NotEqual(zeppelin, app.Do("inspect ZeppelinGBT"));
			Assert.Contains("Panel/Tracks inactive", app.Do("inspect StartRaceTrigger/Panel/Tracks"));
			app.Do("wait 5");
			// 5 s after the start, Track1 shows its finished time while Track4 is still on the
			// way.
			Assert.Contains("text = 0\u00A0Std.\u00A022\u00A0Min.", app.Do("inspect StartRaceTrigger/Panel/Tracks/Track1/Time"));
			Assert.Contains("text = unterwegs", app.Do("inspect StartRaceTrigger/Panel/Tracks/Track4/Time"));
			app.Do("look FinishPOI", "wait 1", "trigger", "wait 8");
			Assert.Contains("text = 1\u00A0Std.\u00A030\u00A0Min.", app.Do("inspect FinishPOI/Panel/Track4/Time"));
			Assert.Contains("StartRaceTrigger active position (0.00, 40.00,", app.Do("inspect StartRaceTrigger"));
		}

		[Fact]
		public void OpeningTheGbtPoiShowsTheTunnelUnderGlassAndClosingCoversItAgain()
		{
			App app = VR("DiretissimaButton");
			Assert.Contains("TerrainCap: Terrain drawn", app.Do("material TerrainCap"));
			app.Do("look GBTPOI", "wait 1", "trigger", "wait 2");
			Assert.Contains("text = Teilabschnitt Sedrun", app.Do("inspect GBTPOI/Panel/Title"));
			// The open GBT POI swaps the cap to the glass material, with the texture faded to 0.
			Assert.Contains("TerrainCap: TerrainGlas not drawn\n  _TextureFade = 0", app.Do("material TerrainCap _TextureFade"));
			Assert.Contains("TerrainInner: no material drawn", app.Do("material TerrainInner"));
			Assert.Contains("color = RGBA(255, 255, 255, 255)", app.Do("inspect GBTLine/GBTLine"));
			Assert.Contains("GroundMarker active", app.Do("inspect GroundMarker"));
			app.Do("look TempPOI", "wait 2");
			Assert.Contains("TerrainCap: Terrain drawn", app.Do("material TerrainCap"));
			Assert.Contains("TerrainInner: no material not drawn", app.Do("material TerrainInner"));
			// Looking away restores the terrain and hides the inner part, and the GBT line's alpha
			// goes to 0.
			Assert.Contains("color = RGBA(255, 255, 255, 0)", app.Do("inspect GBTLine/GBTLine"));
		}

		[Fact]
		public void TheGalleryHelpGoesAfterEightSecondsOrTheFirstTriggerAndTheNextTriggerFadesToTheNextPhoto()
		{
			App app = VR("GalleryButton");
			Assert.Contains("HelpCanvas active", app.Do("wait 1", "inspect HelpCanvas"));
			// Help is still there 1 s in and gone after 5 s more.
			Assert.Contains("no object 'HelpCanvas'", app.Do("wait 5", "inspect HelpCanvas"));

			app = VR("GalleryButton");
			// The first trigger removes the help at once; the next trigger dims the exposure while
			// the photo changes and brings it back to 1.
			Assert.Contains("no object 'HelpCanvas'", app.Do("trigger", "wait 1.5", "inspect HelpCanvas"));
			Assert.Matches(@"_Tex = Gallery1\n  _Exposure = 0\.\d", app.Do("trigger", "wait 1", "material PhotoSphere _Tex _Exposure"));
			Assert.Matches(@"_Tex = Gallery2\n  _Exposure = 0\.\d", app.Do("wait 2", "material PhotoSphere _Tex _Exposure"));
			Assert.Contains("_Exposure = 1", app.Do("wait 1.5", "material PhotoSphere _Exposure"));
		}

		[Fact]
		public void LinesFollowTheCarTheCutsAndTheGbtPathRedrawnEveryEighthFrame()
		{
			App app = VR("DiretissimaButton");
			Assert.Contains("brararixschnitt 40: CutLine drawn", app.Do("material brararixschnitt 40"));
			Assert.Contains("no object 'brararixschnitt 5'", app.Do("inspect brararixschnitt 5"));
			int f1 = int.Parse(Regex.Match(app.Do("inspect GBTLine/GBTLine"), @"frame = (\d+)").Groups[1].Value);
			int f2 = int.Parse(Regex.Match(app.Do("wait 0.3", "inspect GBTLine/GBTLine"), @"frame = (\d+)").Groups[1].Value);
			// The frame difference is a multiple of 8, so the GBT line is redrawn every eighth
			// frame; 0.3 s leaves time for at least one redraw.
			Assert.True(f2 > f1 && (f2 - f1) % 8 == 0, f1 + " then " + f2);

			app = VR("RaceButton");
			string car = app.Do("inspect Car");
			Assert.NotEqual(car, app.Do("wait 1", "inspect Car"));
		}

		[Fact]
		public void AHiddenMarkerIgnoresGazeAndButtonAndTheStartTriggerClosesOnlyAfterItsDelay()
		{
			App app = VR("RaceButton");
			// While the welcome panel is open the start marker stays hidden at scale 0, so gaze
			// doesn't hover it.
			Assert.Contains("scale (0.00, 0.00, 0.00)", app.Do("look StartRaceTrigger", "wait 1", "inspect StartRaceTrigger/Pivot/Marker"));
			Assert.Contains("WelcomePOI/Panel active", app.Do("inspect WelcomePOI/Panel"));
			// This trigger closes the welcome panel only; the start panel stays closed and the
			// marker then shows as hovered.
			app.Do("trigger", "wait 1");
			Assert.Contains("StartRaceTrigger/Panel inactive", app.Do("inspect StartRaceTrigger/Panel"));
			Assert.Contains("scale (1.50, 1.50, 1.50)", app.Do("inspect StartRaceTrigger/Pivot/Marker"));
			app.Do("trigger", "wait 1", "look FinishPOI", "wait 1");
			Assert.Contains("StartRaceTrigger/Panel active", app.Do("inspect StartRaceTrigger/Panel"));
			// After looking away, the start panel is still open after 1 s and closed 2 s later.
			Assert.Contains("StartRaceTrigger/Panel inactive", app.Do("wait 2", "inspect StartRaceTrigger/Panel"));
		}

		[Fact]
		public void ThePoolHandsOutTheKindOfLineAskedForAndTakesItBack()
		{
			App app = VR("RaceButton");
			string lines = app.Do(Lines);
			// The entry count stays 10 throughout, so lines are lent and taken back, not created.
			Assert.Equal(10, Count(lines, "VectrosityLine: "));
			Assert.Equal(1, Count(lines, "Line drawn"));
			lines = app.Do("trigger", "wait 1", "look StartRaceTrigger", "wait 1", "trigger", "wait 1", Lines);
			Assert.Equal(10, Count(lines, "VectrosityLine: "));
			Assert.Equal(1, Count(lines, "WhiteShineThroughLine drawn"));
			// Starting the race takes one shine-through line and two standard lines of the
			// requested kinds.
			Assert.Equal(2, Count(lines, "StandardLine drawn"));
			lines = app.Do("wait 3", "look RacerPOI", "wait 2", Lines);
			// After 3 s and looking at the racer POI, one standard line has gone back to the pool.
			Assert.Equal(1, Count(lines, "StandardLine drawn"));
			Assert.Equal(1, Count(lines, "WhiteShineThroughLine drawn"));
			Assert.Equal(10, Count(lines, "VectrosityLine: "));
		}
	}
}
