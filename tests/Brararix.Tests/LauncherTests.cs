/*
 * Checks the launcher menus through the same App.Do script. Panels open and close by buttons or
 * the Escape key. Links report an [OpenURL] line and are matched only as https. The sound mute is
 * kept in prefs across a restart. A panel change asked for during a fade is ignored.
 */
using Xunit;

namespace Brararix.Tests
{
	public class LauncherTests
	{
		[Fact]
		public void TheAppStartsOnTheMainMenuWithItsFlavourTextAndNoCountdown()
		{
			App app = new App();
			string screen = app.Do("screen");
			Assert.Contains("[panel MainMenu]", screen);
			Assert.Contains("button ToGameHubButton", screen);
			Assert.Matches("text FlavourText: .+", screen);
			Assert.Contains("inactive", app.Do("inspect CountdownDisplay"));
		}

		[Fact]
		public void ImpressumAndTheVRTeaserOpenAndBackReturnsAndTheLinksOpenTheirUrls()
		{
			App app = new App();
			Assert.Contains("[panel Impressum]", app.Do("click MenuImpressumButton", "wait 2", "screen"));
			Assert.Contains("[panel MainMenu]", app.Do("key escape", "wait 2", "screen"));
			Assert.Contains("[panel Impressum]", app.Do("click MenuImpressumButton", "wait 2", "screen"));
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 2", "screen"));
			Assert.Contains("[panel VRTeaser]", app.Do("click VRTeaserButton", "wait 2", "screen"));
			// Only the scheme is checked, not the address.
			Assert.Matches(@"\[OpenURL\] https://\S+", app.Do("click ToVRWebInfoButton"));
			Assert.Contains("[panel MainMenu]", app.Do("key escape", "wait 2", "screen"));
			Assert.Contains("[panel VRTeaser]", app.Do("click VRTeaserButton", "wait 2", "screen"));
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 2", "screen"));
			Assert.Matches(@"\[OpenURL\] https://\S+", app.Do("click MenuAppWebpageButton"));
			Assert.Matches(@"\[OpenURL\] https://\S+video", app.Do("click MenuBRARODEXVideoButton"));
			// Escape on the main menu reports a quit instead of going back.
			Assert.Contains("[Quit]", app.Do("key escape"));
		}

		[Fact]
		public void GameHubTogglesSoundKeptOverARestartAndSaysTheContestIsOver()
		{
			App app = new App();
			string hub = app.Do("click ToGameHubButton", "wait 2", "screen");
			Assert.Contains("[panel GameHub]", hub);
			Assert.Contains("Wettbewerb ist vorbei", hub);
			Assert.DoesNotContain("WettbewerbButton", hub);
			Assert.Contains("inactive", app.Do("inspect IconSpriteOFF"));
			app.Do("click SoundMuteButton");
			// The leading space keeps "inactive" from matching as "active".
			Assert.Contains(" active", app.Do("inspect IconSpriteOFF"));
			Assert.Contains("inactive", app.Do("inspect IconSpriteON"));
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 2", "screen"));

			// Restart keeps the prefs, so the mute chosen above still holds.
			app = app.Restart();
			app.Do("click ToGameHubButton", "wait 2");
			Assert.Contains(" active", app.Do("inspect IconSpriteOFF"));
		}

		/// <summary>
		/// The pattern allows E and '-' so that tiny alphas written in exponent form still parse.
		/// </summary>
		static float Alpha(string inspect) { return float.Parse(System.Text.RegularExpressions.Regex.Match(inspect, @"alpha = ([0-9.E-]+)").Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture); }

		[Fact]
		public void PanelsFadeAndAPanelOpenedDuringATransitionIsIgnored()
		{
			App app = new App();
			app.Do("click MenuImpressumButton", "wait 0.1");
			float opening = Alpha(app.Do("inspect Impressum/Center")), hiding = Alpha(app.Do("inspect MainMenu/Center"));
			// After 0.1 s, both the opening and the hiding panel are mid-fade.
			Assert.InRange(opening, 0.05f, 0.95f);
			Assert.InRange(hiding, 0.05f, 0.95f);
			// This click comes during the transition, so after 2 s Impressum is still shown and
			// the hub never opens.
			app.Do("click ToGameHubButton", "wait 2");
			Assert.Equal(1f, Alpha(app.Do("inspect Impressum/Center")));
			Assert.Contains("[panel Impressum]", app.Do("screen"));
			Assert.DoesNotContain("GameHub", app.Do("screen"));
		}
	}
}
