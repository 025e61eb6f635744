using System.Collections.Generic;
using System.Reflection;
using DG.Tweening;
using FenveNor.Setup;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// What the launcher's scene holds besides its panels: the save cheat menu (it draws only in a development
	/// run), the development prefabs (only in a development run), the impressum's text and the components that
	/// follow the screen and the language.
	public static class DevTools
	{
		public static void AddToPanels(Canvas canvas)
		{
			// Always added. Per the class summary, it draws only in a development run.
			Kit.Add<SaveManipulateCheatMenu>("SaveManipulateCheatMenu");
			if (Engine.DevelopmentBuild)
			{
				Kit.Add<NotificationsTest>("NotificationsTest");
				Kit.Add<FPSDropWorker>("FPSDropWorker");
				Kit.Add<BFFpsCounter>("BFFpsCounter");
			}

			Transform menu = canvas.transform.Find("MainMenu");
			// Two logos, each tagged with the language it belongs to.
			Kit.Image("LogoDE", menu).gameObject.AddComponent<SpriteLocalize>().SpriteLanguage = BFLocalization.Language.de;
			Kit.Image("LogoEN", menu).gameObject.AddComponent<SpriteLocalize>().SpriteLanguage = BFLocalization.Language.en;
			Kit.Image("PhoneBackground", menu).gameObject.AddComponent<AssetSwitcher>().isPhoneAsset = true;
			Kit.Image("TabletBackground", menu).gameObject.AddComponent<AssetSwitcher>().isPhoneAsset = false;
			AspectRatioSelector wide = Kit.Image("WideScreenBorder", menu).gameObject.AddComponent<AspectRatioSelector>();
			wide.aspectRatio = AspectRatioSelector.AspectRatio.ASPECT_IPAD_4_3;
			wide.includeValue = AspectRatioSelector.IncludeValue.WiderOrEqual;
			// MainMenu must contain Center/FlavourText, or Find returns null and this line throws.
			GameObject flavour = menu.Find("Center/FlavourText").gameObject;
			flavour.AddComponent<TextSizeMedium1>();
			flavour.AddComponent<ColorUIDarkGrey>();

			FormattedText impressum = Kit.UI("ImpressumText", Kit.Center(canvas.transform.Find("Impressum")), typeof(VerticalLayoutGroup)).AddComponent<FormattedText>();
			foreach (string field in new[] { "headingPrefab", "paragraphPrefab" })
				typeof(FormattedText).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(impressum, Engine.Prefab(field, typeof(RectTransform), typeof(Text)));
			impressum.gameObject.AddComponent<TextLocalize>().key = "IMPRESSUM_TEXT";
		}
		/// The VR selection's terrain, whose tiles the editor combined into one mesh (CombineChildren), and its
		/// dust, whose particles ParticleTransition tweens.
		public static void AddToVRSelection()
		{
			CombineChildren terrain = Kit.Add<CombineChildren>("Terrain");
			// Two tiles side by side at x = 0 and x = 10. Each is one triangle 10 units wide.
			for (int i = 0; i < 2; i++)
			{
				GameObject tile = Kit.Object("Tile" + i, terrain.transform, typeof(MeshFilter));
				tile.transform.localPosition = new Vector3(i * 10f, 0f, 0f);
				tile.GetComponent<MeshFilter>().sharedMesh = new Mesh { name = "tile" + i, vertices = new[] { Vector3.zero, new Vector3(10f, 0f, 0f), new Vector3(0f, 0f, 10f) }, triangles = new[] { 0, 1, 2 } };
			}
			terrain.transform.position = new Vector3(0f, -5f, 0f);
			terrain.GetComponent<MeshFilter>().sharedMesh = terrain.GetCombineMesh();

			ParticleTransition dust = Kit.Object("Dust", null, typeof(ParticleSystem)).AddComponent<ParticleTransition>();
			dust.Easing = iTween.EaseType.linear;
			// All four properties tween linearly over 4 s: emission 10→50, lifetime 1→5, speed
			// 0→2, gravity 0→1.
			dust.EmissionChange = dust.LifeTimeChange = dust.SpeedChange = dust.GravityChange = true;
			dust.EmissionTransitionTime = dust.LifeTimeTransitionTime = dust.SpeedTransitionTime = dust.GravityTransitionTime = 4f;
			dust.EmissionFrom = 10f; dust.EmissionTo = 50f;
			dust.LifeTimeFrom = 1f; dust.LifeTimeTo = 5f;
			dust.SpeedFrom = 0f; dust.SpeedTo = 2f;
			dust.GravityFrom = 0f; dust.GravityTo = 1f;
		}
		/// The race scene's development and editor part: LineTest (only in a development run), a viewpoint under the
		/// progression director, the POI factory with its table and prefabs, and the POI path it fills (a DOTweenPath).
		public static void AddToVRRace(VRPathProgressionDirector progression)
		{
			if (Engine.DevelopmentBuild) Kit.Add<LineTest>("LineTest");
			// An active object named "Head" must already be in the scene, or this throws.
			progression.PlayerHead = GameObject.Find("Head").transform;
			Kit.Add<ViewPoint>("ViewPoint", progression.transform).transform.position = new Vector3(0, 50, 250);

			PathProgression path = Kit.Add<PathProgression>("POIPath");
			// Off so the path does not start tweening by itself.
			path.gameObject.AddComponent<DOTweenPath>().autoPlay = false;
			path.gameObject.AddComponent<PathHelper>();
			path.gameObject.AddComponent<DOTweenPathGizmo>().path = path.GetComponent<DOTweenPath>();
			path.GetComponent<DOTweenPath>().wps = new List<Vector3> { new Vector3(0, 5, 0), new Vector3(100, 14, -170) };

			POIFactory factory = Kit.Add<POIFactory>("POIFactory");
			factory.gameObject.AddComponent<POIFactoryEditor>();
			factory.PathProgression = path;
			factory.TranformPOI = Engine.Prefab("TransformPOI", typeof(PoiTransform));
			factory.LandmarkPOI = Engine.Prefab("LandmarkPOI", typeof(PoiMarkerManual));
			GameObject panel = Engine.Prefab("Panel", typeof(RectTransform), typeof(Canvas), typeof(PoiInformationPanelText));
			// CreatePOIsFromTable reads poiInformation's transform on every landmark, so the
			// prefab must carry this panel.
			panel.transform.SetParent(factory.LandmarkPOI.transform);
			factory.LandmarkPOI.GetComponent<PoiMarkerManual>().poiInformation = panel.GetComponent<PoiInformationPanelText>();
		}
	}

	/// The editor's inspector of POIFactory and PathHelper: it reads the POI table (here a few rows of LV03
	/// coordinates) and hands it to the factory; it runs PathHelper's waypoint tools.
	public class POIFactoryEditor : MonoBehaviour
	{
		/// <summary>
		/// Rebuilt on each call. The NOWHERE row has type Unknown, so it gets no prefab and only
		/// logs a warning.
		/// </summary>
		static Dictionary<string, POITableEntry> Table()
		{
			return new Dictionary<string, POITableEntry>
			{
				{ "PORTAL_ERSTFELD", new POITableEntry { Type = PoiType.Transform, East = 692400f, North = 187200f, Height = 460f } },
				{ "SEDRUN", new POITableEntry { Type = PoiType.Landmark, East = 702500f, North = 170000f, Height = 1400f, Priority = 1 } },
				{ "PORTAL_BODIO", new POITableEntry { Type = PoiType.Transform, East = 714000f, North = 135000f, Height = 330f } },
				{ "NOWHERE", new POITableEntry { Type = PoiType.Unknown } }
			};
		}

		[ContextMenu("Create POIs from Table")]
		void CreatePOIs() { GetComponent<POIFactory>().CreatePOIsFromTable(Table()); }

		[ContextMenu("Create POI Path from Table")]
		void CreatePath() { GetComponent<POIFactory>().CreatePOIPathFromTable(Table()); }

		[ContextMenu("Create Transform Waypoints")]
		void CreateWaypoints() { GetComponent<POIFactory>().PathProgression.GetComponent<PathHelper>().CreateTransformWaypoints(); }
	}
}
