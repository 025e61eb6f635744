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
		public void ImpressumOpensAndBackReturnsAndTheLinksOpenTheirUrls()
		{
			App app = new App();
			Assert.Contains("[panel Impressum]", app.Do("click MenuImpressumButton", "wait 2", "screen"));
			Assert.Contains("[panel MainMenu]", app.Do("key escape", "wait 2", "screen"));
			Assert.Contains("[panel Impressum]", app.Do("click MenuImpressumButton", "wait 2", "screen"));
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 2", "screen"));
			Assert.Matches(@"\[OpenURL\] https://\S+", app.Do("click MenuAppWebpageButton"));
			Assert.Matches(@"\[OpenURL\] https://\S+video", app.Do("click MenuBRARODEXVideoButton"));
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
			Assert.Contains(" active", app.Do("inspect IconSpriteOFF"));
			Assert.Contains("inactive", app.Do("inspect IconSpriteON"));
			Assert.Contains("[panel MainMenu]", app.Do("click BackButton", "wait 2", "screen"));

			app = app.Restart();
			app.Do("click ToGameHubButton", "wait 2");
			Assert.Contains(" active", app.Do("inspect IconSpriteOFF"));
		}

		[Fact]
		public void APanelOpenedWhileATransitionRunsIsIgnoredAndTheFadesRun()
		{
			App app = new App();
			app.Do("click MenuImpressumButton");
			Assert.Contains("RGBA(0.000, 0.000, 0.000, 0.000)", app.Do("inspect Vignette"));
			app.Do("click ToGameHubButton");
			Assert.Contains("[panel Impressum]", app.Do("wait 2", "screen"));
			Assert.DoesNotContain("GameHub", app.Do("screen"));
		}
	}
}
