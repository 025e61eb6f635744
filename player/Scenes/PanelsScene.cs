/*
 * Builds the launcher's panel scene on a canvas left in Unity's default ScreenSpaceOverlay mode,
 * so the click command taps buttons at their pixel positions directly. The main menu, Impressum,
 * VRTeaser and GameHub panels each get buttons and texts bound to their inspector fields. The
 * panel named as an opener's target must match a panel built here. Overlay is public so that other
 * scene builders can add the same loading overlay to their own canvases.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The launcher: main menu, impressum, the VR teaser, the game hub and the loading overlay.
	[Scene("Panels")]
	public static class PanelsScene
	{
		public static void Build()
		{
			Canvas canvas = Kit.Canvas("PanelsCanvas");

			MainMenu menu = Kit.Panel<MainMenu>("MainMenu", canvas);
			Transform c = Kit.Center(menu);
			menu.ToGameHubButton = Kit.Button("ToGameHubButton", c, "MENU_BUTTON_TO_GAME");
			menu.ToVirtualBrararixButton = Kit.Button("ToVirtualBrararixButton", c, "MENU_BUTTON_TO_VG");
			// The menu button sits in the Top group and has no label key.
			menu.MenuButton = Kit.Button("MenuButton", menu.transform.Find("Top"));
			menu.MenuAppWebpageButton = Kit.Button("MenuAppWebpageButton", c, "WEBSITE_NAME");
			menu.MenuBRARODEXVideoButton = Kit.Button("MenuBRARODEXVideoButton", c);
			menu.MenuImpressumButton = Kit.Button("MenuImpressumButton", c);
			// The persistent OnClick calls PanelManager's OpenPanelForward with "VRTeaser", the
			// name of the panel built below; the two names must agree.
			Kit.Opener("VRTeaserButton", c, "VRTeaser", "VIC_BUTTON_INFO");
			GameObject countdown = Kit.UI("CountdownDisplay", c);
			CountdownDisplay display = countdown.AddComponent<CountdownDisplay>();
			display.DaysLabel = Kit.Text("Days", countdown.transform);
			display.HoursLabel = Kit.Text("Hours", countdown.transform);
			display.MinuteLabel = Kit.Text("Minutes", countdown.transform);
			display.SecondsLabel = Kit.Text("Seconds", countdown.transform);
			display.FlavourText = Kit.Text("FlavourText", c);
			menu.CountdownDisplay = display;

			Impressum impressum = Kit.Panel<Impressum>("Impressum", canvas);
			impressum.BackButton = Kit.Button("BackButton", impressum.transform.Find("Top"), "MISC_BACK");

			VRTeaser teaser = Kit.Panel<VRTeaser>("VRTeaser", canvas);
			teaser.BackButton = Kit.Button("BackButton", teaser.transform.Find("Top"), "MISC_BACK");
			teaser.ToVRWebInfoButton = Kit.Button("ToVRWebInfoButton", Kit.Center(teaser), "VIC_BUTTON_INFO");

			GameHub hub = Kit.Panel<GameHub>("GameHub", canvas);
			c = Kit.Center(hub);
			// The background sits directly under the panel rather than in Center.
			hub.BackgroundImage = Kit.UI("BackgroundImage", hub.transform, typeof(RawImage)).GetComponent<RawImage>();
			hub.BackButton = Kit.Button("BackButton", hub.transform.Find("Top"), "MISC_BACK");
			hub.gameNewButton = Kit.Button("gameNewButton", c, "GH_BUTTON_START_GAME");
			hub.gameContinueButton = Kit.Button("gameContinueButton", c, "GH_BUTTON_CONTINUE_GAME");
			hub.WettbewerbButton = Kit.Button("WettbewerbButton", c, "GH_BUTTON_TO_CONTEST");
			hub.WettbewerbText = Kit.Text("WettbewerbText", c);
			hub.SoundMuteButton = Kit.Button("SoundMuteButton", hub.transform.Find("Top"));
			// The ON and OFF icons are bound to no field; they exist only as named children of the
			// mute button.
			Kit.Image("IconSpriteON", hub.SoundMuteButton.transform);
			Kit.Image("IconSpriteOFF", hub.SoundMuteButton.transform);

			Overlay(canvas);
			// Development tools are added last, after every panel exists.
			DevTools.AddToPanels(canvas);
		}

		/// The loading overlay with its spinner (also in the game's and the contest's panel scenes).
		public static LoadingOverlay Overlay(Canvas canvas)
		{
			// Without content groups, the spinner and the text sit directly under the overlay
			// panel.
			LoadingOverlay overlay = Kit.Panel<LoadingOverlay>("LoadingOverlay", canvas, false);
			overlay.loadingSpinner = Kit.Image("LoadingSpinner", overlay.transform).rectTransform;
			Kit.Text("LoadingText", overlay.transform, "LOADING");
			return overlay;
		}
	}
}
