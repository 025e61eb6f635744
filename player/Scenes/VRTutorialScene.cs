/*
 * Builds the tutorial on the VR frame and line dispenser, then gives the director its four POIs,
 * the HUD menu, and two pairs of VR and touch texts. The public helpers are shared: Marker makes a
 * ring marker, Manual a plain one, Panel hangs a world-space information panel on a marker, and
 * TextPanel adds title and text labels to such a panel. The race scene uses all of them except
 * Build; the Diretissima scene uses Dispenser, Marker and TextPanel.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The VR tutorial over the VR frame: the welcome, first-interaction, navigation and end POIs, the HUD menu,
	/// the touch and VR texts. Also the POI parts that the other VR scenes build the same way.
	[Scene("VRTutorial")]
	public static class VRTutorialScene
	{
		public static void Build()
		{
			VREntranceScene.Frame();
			Dispenser();
			// Unlike the race scene, this filter manager gets no VisibleTypes.
			Kit.Add<PoiFilterManager>("PoiFilterManager");
			VRTutorialDirector director = Kit.Add<VRTutorialDirector>("TutorialDirector");

			// The welcome and end markers share one position, (0, 2, 30).
			PoiMarkerManual welcome = Manual("WelcomePOI", new Vector3(0, 2, 30));
			Transform w = Panel<PoiInformationPanelStart>(welcome).transform;
			Kit.Text("Title", w, "VT_STEP_1_TITLE");
			Text welcomeVR = Kit.Text("VRText", w, "VT_STEP_1_VR_TEXT1");
			Text welcomeTouch = Kit.Text("TouchText", w, "VT_STEP_1_TOUCH_TEXT_1");

			// No type is passed for the first and navigation markers, so they get PoiType.Unknown.
			PoiMarkerRingImage first = Marker<PoiMarkerRingImage>("FirstPOI", new Vector3(20, 5, 60), "GBT_FACTS");
			TextPanel(first);

			PoiMarkerTrigger nav = Marker<PoiMarkerTrigger>("NavigationPOI", new Vector3(-30, 10, 80), "GBT_ZA_SEDRUN");
			// This Animation component is added with no clip here.
			nav.gameObject.AddComponent<Animation>();
			// Clicking the navigation marker sends NavPOIClicked to the director's object.
			nav.MessageTargets = new[] { director.gameObject };
			nav.Message = "NavPOIClicked";
			PoiInformationPanelNav navPanel = Panel<PoiInformationPanelNav>(nav);
			navPanel.distanceText = Kit.Text("Distance", navPanel.transform);
			Kit.Text("Title", navPanel.transform, "VT_STEP_2_TITLE");
			Text navVR = Kit.Text("VRText", navPanel.transform, "VT_STEP_2_VR_TEXT");
			Text navTouch = Kit.Text("TouchText", navPanel.transform, "VT_STEP_2_TOUCH_TEXT");

			PoiMarkerManual end = Manual("EndPOI", new Vector3(0, 2, 30));
			Transform e = Panel<PoiInformationPanelStart>(end).transform;
			Kit.Text("Title", e, "VT_FINAL_TITLE");
			Kit.Text("Text", e, "VT_FINAL_TEXT");

			GameObject hud = Kit.UI("HUDMenu", null, typeof(Canvas));
			hud.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			hud.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			GameObject toSelection = Kit.UI("ToSelectionButton", hud.transform, typeof(Image));
			// Against the HUD canvas's 0.01 scale, this puts the button 1 unit down and 3 units
			// ahead of the canvas.
			toSelection.transform.localPosition = new Vector3(0, -100, 300);
			VRSceneSelectionButton button = toSelection.AddComponent<VRSceneSelectionButton>();
			button.sceneType = VRSceneType.Selection;
			// This button sets IsGazeTargetActive, which the entrance's scene buttons leave unset.
			button.IsGazeTargetActive = true;
			Kit.Text("Label", toSelection.transform, "VRV_TO_SELECTION");

			director.welcomStaticPOI = welcome;
			director.firstInteractionPOI = first;
			director.navigationTutorialPOI = nav;
			director.endStaticPOI = end;
			director.HUDMenuObject = hud;
			// The two arrays pair by index: element 0 holds the welcome texts and element 1 the
			// navigation texts.
			director.VRTexts = new[] { welcomeVR, navVR };
			director.TouchTexts = new[] { welcomeTouch, navTouch };
		}

		/// The line dispenser with its three materials.
		public static VectrosityLineDispenser Dispenser()
		{
			VectrosityLineDispenser dispenser = Kit.Add<VectrosityLineDispenser>("VectrosityLineDispenser");
			dispenser.StandardLineMaterial = new Material(Shader.Find("Vectrosity/Standard")) { name = "StandardLine" };
			dispenser.ZIgnoreLineMaterial = new Material(Shader.Find("Vectrosity/ZIgnore")) { name = "ZIgnoreLine" };
			dispenser.WhiteShineThroughLine = new Material(Shader.Find("Vectrosity/ShineThrough")) { name = "WhiteShineThroughLine" };
			return dispenser;
		}

		/// A ring marker: its sphere collider, the pivot with the marker (an image, or a mesh for the 3D ring) and the ring.
		public static T Marker<T>(string name, Vector3 position, string poiId, PoiType type = PoiType.Unknown) where T : PoiMarkerRing
		{
			GameObject g = Kit.Object(name, null, typeof(SphereCollider));
			g.transform.position = position;
			// The sphere collider with radius 3 sits on the marker's root object.
			g.GetComponent<SphereCollider>().radius = 3f;
			T marker = g.AddComponent<T>();
			marker.poiId = poiId;
			marker.type = type;
			marker.MarkerPivotTransform = (RectTransform)Kit.UI("Pivot", g.transform).transform;
			// The check is true for PoiMarkerRing3D and its subclasses. The race's zeppelins
			// therefore get a MeshRenderer marker, while for example PoiMarkerRingImage and
			// PoiMarkerTrigger get an Image.
			marker.Marker = typeof(PoiMarkerRing3D).IsAssignableFrom(typeof(T))
				? Kit.Object("Marker", marker.MarkerPivotTransform, typeof(MeshRenderer))
				: Kit.UI("Marker", marker.MarkerPivotTransform, typeof(Image));
			// The ring is an Image in both cases.
			marker.Ring = Kit.Image("Ring", marker.MarkerPivotTransform);
			return marker;
		}

		/// A static marker that shows its panel.
		public static PoiMarkerManual Manual(string name, Vector3 position)
		{
			// A manual marker gets no collider, poiId or type.
			PoiMarkerManual marker = Kit.Add<PoiMarkerManual>(name);
			marker.transform.position = position;
			return marker;
		}

		/// A marker's information panel: a world canvas above it.
		public static T Panel<T>(PoiMarkerBase marker) where T : PoiInformationPanel
		{
			GameObject g = Kit.UI("Panel", marker.transform, typeof(Canvas));
			g.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			((RectTransform)g.transform).sizeDelta = new Vector2(400, 300);
			g.transform.localPosition = new Vector3(0, 4, 0);
			g.transform.localScale = new Vector3(0.02f, 0.02f, 0.02f);
			T panel = g.AddComponent<T>();
			// Calling Panel again on the same marker replaces this link, so the last panel created
			// is the one the marker holds.
			marker.poiInformation = panel;
			return panel;
		}

		/// The panel with the POI's title and text.
		public static PoiInformationPanelText TextPanel(PoiMarkerBase marker)
		{
			PoiInformationPanelText panel = Panel<PoiInformationPanelText>(marker);
			// These labels get no key here, unlike the scene's other texts.
			panel.titleLabel = Kit.Text("Title", panel.transform);
			panel.infotext = Kit.Text("Text", panel.transform);
			return panel;
		}
	}
}
