/*
 * Drives the app through scripted commands to check the VR hub's flows: the intro and its skip,
 * mobile and headset entry, the tablet alert, the view's buttons, gaze selection and the info
 * panels. Each test starts from Hub, then passes command strings to app.Do and asserts on the text
 * returned, such as the "[panel X]" lines of screen or the fields printed by inspect. The tests
 * rely on the commands in one Do call running in order, so a wait placed before an inspect gives
 * fades and scene loads time to finish.
 */
using System.IO;
using Xunit;

namespace Brararix.Tests
{
	public class VRTests
	{
		/// The app on the VR hub; a run whose VR tutorial was completed before.
		static App Hub(bool tutorialDone = false, params string[] options)
		{
			// With tutorialDone false an empty preference string is passed, so the run starts
			// without the tutorial key. Options go through unchanged, as the tablet test does with
			// a screen size and dpi.
			App app = App.WithPrefs(tutorialDone ? "pk_vr_tutorial\ti:1\n" : "", options);
			app.Do("click ToVirtualBrararixButton", "wait 3");
			return app;
		}

		[Fact]
		public void TheIntroFliesIntoTheLoopSkipRevealsTheHubAndBackLeavesVR()
		{
			App app = Hub();
			// Right after entering, no path cross-fade has run yet, and two seconds later the
			// intro camera must have moved.
			Assert.Contains("crossFadePaths = 0", app.Do("inspect IntroDirector"));
			string before = app.Do("inspect IntroCamera");
			Assert.NotEqual(before, app.Do("wait 2", "inspect IntroCamera"));
			Assert.Contains("alpha = 0", app.Do("inspect VRHub/Center"));
			// Hub's wait 3 plus this wait 2 puts the skip at five seconds, early enough to take
			// effect, and the wait 3 after it lets the centre reach full alpha.
			Assert.Contains("alpha = 1", app.Do("wait 2", "click SkipIntroButton", "wait 3", "inspect VRHub/Center"));
			// After the skip the intro keeps looping: at least one path cross-fade has happened,
			// and the volume is zero.
			string loop = app.Do("wait 6", "inspect IntroDirector");
			Assert.Matches(@"crossFadePaths = [1-9]", loop);
			Assert.Contains("volume = 0", loop);
			// Back leaves VR for the main menu, and the intro director no longer exists.
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 4", "screen"));
			Assert.Contains("no object", app.Do("inspect IntroDirector"));
		}

		[Fact]
		public void SkipDoesNothingBeforeFiveSeconds()
		{
			App app = Hub();
			// Clicked three seconds in, after Hub's wait alone, the skip is ignored and the centre
			// is still hidden a second later.
			Assert.Contains("alpha = 0", app.Do("click SkipIntroButton", "wait 1", "inspect VRHub/Center"));
		}

		[Fact]
		public void MobileLoadsTheTutorialFirstThenTheSelectionAndBackReturnsToTheHub()
		{
			// Without the tutorial key the mobile view opens on the tutorial, where ArrowLeft is
			// inactive, and back removes the camera rig.
			App app = Hub();
			Assert.Contains("[panel MobileView]", app.Do("click StartMobileButton", "wait 4", "screen"));
			Assert.Contains("inactive", app.Do("inspect ArrowLeft"));
			Assert.Contains("[panel VRHub]", app.Do("click BackButton", "wait 5", "screen"));
			Assert.Contains("no object", app.Do("inspect VRCameraRig"));

			// With the key set the selection loads at once, at a pixel density of 1 for the mobile
			// view.
			app = Hub(true);
			Assert.Contains("[panel MobileView]", app.Do("click StartMobileButton", "wait 4", "screen"));
			Assert.Contains(" active", app.Do("inspect ArrowLeft"));
			Assert.Contains("dynamicPixelsPerUnit = 1", app.Do("inspect MobileView/Center/ViewCanvas"));
			Assert.Contains("PhotoSphere active", app.Do("tap GalleryButton", "wait 2", "inspect PhotoSphere"));
		}

		[Fact]
		public void CardboardOnAPhoneEntersVRWithTheTriggerAndOnATabletAlerts()
		{
			App app = Hub(true);
			// The entry panel's back button returns to the hub and a second start still works. The
			// trigger then enters the headset view at half pixel density.
			Assert.Contains("[panel VREinstieg]", app.Do("click StartCardboardButton", "wait 4", "screen"));
			Assert.Contains("[panel VRHub]", app.Do("click VREinstieg/Top/BackButton", "wait 5", "screen"));
			Assert.Contains("[panel VREinstieg]", app.Do("click StartCardboardButton", "wait 4", "screen"));
			Assert.Contains("[panel VRView]", app.Do("trigger", "wait 4", "screen"));
			Assert.Contains("dynamicPixelsPerUnit = 0.5", app.Do("inspect VRView/Center/ViewCanvas"));
			Assert.Contains(" active", app.Do("inspect ArrowLeft"));

			// A 1536x2048 screen at 264 dpi gets an alert instead of the entry panel, and OK
			// closes it back to the hub.
			app = Hub(false, "--screen", "1536x2048", "--dpi", "264");
			Assert.Contains("[panel VRTabletAlert]", app.Do("click StartCardboardButton", "wait 2", "screen"));
			string hub = app.Do("click OKButton", "wait 2", "screen");
			Assert.Contains("[panel VRHub]", hub);
			Assert.DoesNotContain("[panel VRTabletAlert]", hub);
		}

		[Fact]
		public void TheViewTogglesTheModeOpensSettingsAndHelpRestartsTheTutorialAndGoesBack()
		{
			App app = Hub(true);
			app.Do("click StartCardboardButton", "wait 4", "trigger", "wait 4");
			// ModeButton swaps between the headset and mobile views, and the canvas density
			// follows the mode.
			Assert.Contains("[panel MobileView]", app.Do("click ModeButton", "wait 2", "screen"));
			Assert.Contains("dynamicPixelsPerUnit = 1", app.Do("inspect VRView/Center/ViewCanvas"));
			Assert.Contains("[panel VRView]", app.Do("click ModeButton", "wait 2", "screen"));
			Assert.Contains("[Cardboard] the viewer settings dialog opens", app.Do("click SettingButton"));
			// the touch is the button's only: the gaze button in the middle of the selection loads no scene
			Assert.Contains("no object 'RaceDirector'", app.Do("wait 2", "inspect RaceDirector"));
			Assert.Contains("[panel VRCardboardHelp]", app.Do("click HelpButton", "wait 2", "screen"));
			Assert.Contains("[panel VRView]", app.Do("click HelpCloseButton", "wait 2", "screen"));

			app.Do("click HelpButton", "wait 2");
			// Restarting the tutorial from help returns to the entry panel, and the next trigger
			// shows the tutorial again with ArrowLeft inactive.
			Assert.Contains("[panel VREinstieg]", app.Do("click RestartTutorialButton", "wait 4", "screen"));
			Assert.Contains("inactive", app.Do("trigger", "wait 4", "inspect ArrowLeft"));
			Assert.Contains("[panel VRHub]", app.Do("click BackButton", "wait 5", "screen"));
		}

		[Fact]
		public void TheSelectionFadesInAndItsGazeButtonsSwitchTheScene()
		{
			App app = Hub(true);
			// One second after entering, the fade sphere still covers the view and gaze targets
			// are off. Four seconds in, the menu is opaque, gaze targets are on and the reticle
			// point is orange.
			app.Do("click StartCardboardButton", "wait 4", "trigger", "wait 1");
			Assert.Contains(" active", app.Do("inspect FadeSphere"));
			Assert.Contains("IsGazeTargetActive = False", app.Do("inspect GalleryButton"));
			app.Do("wait 3");
			Assert.Contains("alpha = 1", app.Do("inspect MenuCanvas"));
			Assert.Contains("IsGazeTargetActive = True", app.Do("inspect GalleryButton"));
			Assert.Contains("RectilePointColor = RGBA(1.000, 0.500, 0.000, 1.000)", app.Do("inspect VRInput"));

			// Triggering while looking at a button loads its scene, turns off its gaze target and
			// the arrow, and whitens the reticle point. Back restores the gaze targets.
			string switched = app.Do("look GalleryButton", "trigger", "wait 3", "inspect PhotoSphere");
			Assert.Contains("PhotoSphere active", switched);
			Assert.Contains("IsGazeTargetActive = False", app.Do("inspect GalleryButton"));
			Assert.Contains("inactive", app.Do("inspect ArrowLeft"));
			Assert.Contains("RectilePointColor = RGBA(1.000, 1.000, 1.000, 1.000)", app.Do("inspect VRInput"));
			app.Do("click BackButton", "wait 4");
			Assert.Contains("IsGazeTargetActive = True", app.Do("inspect GalleryButton"));
			Assert.Contains("[panel VRHub]", app.Do("click BackButton", "wait 5", "screen"));
		}

		[Fact]
		public void TheTriggerChoosesOnlyTheButtonLookedAt()
		{
			App app = Hub(true);
			app.Do("click StartCardboardButton", "wait 4", "trigger", "wait 4");
			// Only the looked-at button's scene loads, not the RaceDirector one.
			string chosen = app.Do("look DiretissimaButton", "trigger", "wait 1", "inspect EnvironementControl", "inspect RaceDirector");
			Assert.Contains("EnvironementControl active", chosen);
			Assert.Contains("no object 'RaceDirector'", chosen);
		}

		[Fact]
		public void TheInfoPanelsOpenTheirLinksAndBackReturnsToTheHub()
		{
			App app = Hub();
			// Each info panel's link button reports an OpenURL, and back returns to the hub.
			Assert.Contains("[panel VRAboutCardbord]", app.Do("click AboutCardboardButton", "wait 2", "screen"));
			Assert.Matches(@"\[OpenURL\] https://\S+cardboard", app.Do("click GetCardboardButton"));
			Assert.Contains("[panel VRHub]", app.Do("click BackButton", "wait 2", "screen"));
			Assert.Contains("[panel VRSRF]", app.Do("click VRSRFButton", "wait 2", "screen"));
			Assert.Matches(@"\[OpenURL\] https://\S+video", app.Do("click GotoBRARODEX"));
			Assert.Contains("[panel VRHub]", app.Do("click BackButton", "wait 2", "screen"));
		}
	}
}
