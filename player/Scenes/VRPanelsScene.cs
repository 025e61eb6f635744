/*
 * Builds the VR section's screen-space UI on one canvas beside a UICamera. The canvas holds the
 * hub with an opener to the VRSRF panel, the info, Cardboard, tablet-alert and entrance panels,
 * and two view panels and two help panels made by generic helpers. The shared loading overlay is
 * added last. View and Help each put their buttons on a nested canvas that ViewCanvas creates in
 * the panel's centre.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The VR part's panels: the hub, its info panels, the entrance, the VR and mono views with their help, the loading overlay.
	[Scene("VRPanels")]
	public static class VRPanelsScene
	{
		public static void Build()
		{
			// This camera is tagged UICamera, apart from the MainCamera tag used by the VR scenes.
			Kit.Object("UICamera", null, typeof(Camera)).tag = "UICamera";
			Canvas canvas = Kit.Canvas("VRPanelsCanvas");
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.gameObject.AddComponent<SetCanvasCamera>();

			VRHub hub = Kit.Panel<VRHub>("VRHub", canvas);
			// c is the hub's centre area. The skip and back buttons go to the panel's Bottom and
			// Top children instead.
			Transform c = Kit.Center(hub);
			hub.skipIntroButton = Kit.Button("SkipIntroButton", hub.transform.Find("Bottom"), "VR_SKIP_INTRO");
			hub.backButton = Kit.Button("BackButton", hub.transform.Find("Top"), "MISC_BACK");
			hub.startCardboardButton = Kit.Button("StartCardboardButton", c, "V_BUTTON_START_CB");
			hub.startMobileButton = Kit.Button("StartMobileButton", c, "V_BUTTON_START_NORMAL");
			hub.aboutCardboardButton = Kit.Button("AboutCardboardButton", c, "V_BUTTON_CARDBOARD_INFO");
			// The third argument names the VRSRF panel built just below.
			Kit.Opener("VRSRFButton", c, "VRSRF", "VRSRF_BUTTON");

			VRSRF srf = Kit.Panel<VRSRF>("VRSRF", canvas);
			srf.backButton = Kit.Button("BackButton", srf.transform.Find("Top"), "MISC_BACK");
			srf.GotoBRARODEX = Kit.Button("GotoBRARODEX", Kit.Center(srf), "VRSRF_BUTTON");

			VRAboutCardboardPanel about = Kit.Panel<VRAboutCardboardPanel>("VRAboutCardbord", canvas);
			about.backButton = Kit.Button("BackButton", about.transform.Find("Top"), "MISC_BACK");
			about.GetCardboardButton = Kit.Button("GetCardboardButton", Kit.Center(about), "VC_GET_CARDBOARD");

			VRTabletAlert alert = Kit.Panel<VRTabletAlert>("VRTabletAlert", canvas);
			Kit.Text("Text", Kit.Center(alert), "VRTA_TEXT");
			alert.OKButton = Kit.Button("OKButton", Kit.Center(alert), "MISC_OK");

			VREinstieg einstieg = Kit.Panel<VREinstieg>("VREinstieg", canvas);
			einstieg.backButton = Kit.Button("BackButton", einstieg.transform.Find("Top"), "MISC_BACK");
			Kit.Text("Text", Kit.Center(einstieg), "VE_STEP_1");

			// Both the base VRViewPanel and MobileViewPanel meet View's constraint, and
			// VRCardboardHelpPanel and VRMobileHelpPanel meet Help's.
			View<VRViewPanel>("VRView", canvas);
			View<MobileViewPanel>("MobileView", canvas);
			Help<VRCardboardHelpPanel>("VRCardboardHelp", canvas);
			Help<VRMobileHelpPanel>("MobileHelp", canvas);

			// This is the same overlay helper the contest scene calls on its own canvas.
			PanelsScene.Overlay(canvas);
		}

		/// The VR or mono view: its bar's buttons, and a canvas whose scalers follow the VR mode.
		static void View<T>(string name, Canvas canvas) where T : VRViewPanel
		{
			T view = Kit.Panel<T>(name, canvas);
			Transform bar = ViewCanvas(view).transform;
			view.backButton = Kit.Button("BackButton", bar, "MISC_BACK");
			// The mode, help and setting buttons get no label key, unlike the back button.
			view.modeButton = Kit.Button("ModeButton", bar);
			view.helpButton = Kit.Button("HelpButton", bar);
			view.settingButton = Kit.Button("SettingButton", bar);
		}

		static void Help<T>(string name, Canvas canvas) where T : VRCardboardHelpPanel
		{
			// Both help panels share one button layout: back, restart tutorial and close.
			T help = Kit.Panel<T>(name, canvas);
			Transform c = ViewCanvas(help).transform;
			help.backButton = Kit.Button("BackButton", c, "MISC_BACK");
			help.restartTutorialButton = Kit.Button("RestartTutorialButton", c, "VRCH_BUTTON_RESTART_TUTORIAL");
			help.helpGlobalCloseButton = Kit.Button("HelpCloseButton", c, "MISC_CLOSE");
		}

		/// <summary>
		/// The nested canvas has its own CanvasScaler and renders through a camera like the outer
		/// canvas. VRCanvasHelper is added beside it.
		/// </summary>
		static Canvas ViewCanvas(Component panel)
		{
			Canvas canvas = Kit.UI("ViewCanvas", Kit.Center(panel), typeof(Canvas), typeof(CanvasScaler)).GetComponent<Canvas>();
			canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas.gameObject.AddComponent<SetCanvasCamera>();
			canvas.gameObject.AddComponent<VRCanvasHelper>();
			return canvas;
		}
	}
}
