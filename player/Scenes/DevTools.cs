using System.Reflection;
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
			Kit.Add<SaveManipulateCheatMenu>("SaveManipulateCheatMenu");
			if (Engine.DevelopmentBuild)
			{
				Kit.Add<NotificationsTest>("NotificationsTest");
				Kit.Add<FPSDropWorker>("FPSDropWorker");
				Kit.Add<BFFpsCounter>("BFFpsCounter");
			}

			Transform menu = canvas.transform.Find("MainMenu");
			Kit.Image("LogoDE", menu).gameObject.AddComponent<SpriteLocalize>().SpriteLanguage = BFLocalization.Language.de;
			Kit.Image("LogoEN", menu).gameObject.AddComponent<SpriteLocalize>().SpriteLanguage = BFLocalization.Language.en;
			Kit.Image("PhoneBackground", menu).gameObject.AddComponent<AssetSwitcher>().isPhoneAsset = true;
			Kit.Image("TabletBackground", menu).gameObject.AddComponent<AssetSwitcher>().isPhoneAsset = false;
			AspectRatioSelector wide = Kit.Image("WideScreenBorder", menu).gameObject.AddComponent<AspectRatioSelector>();
			wide.aspectRatio = AspectRatioSelector.AspectRatio.ASPECT_IPAD_4_3;
			wide.includeValue = AspectRatioSelector.IncludeValue.WiderOrEqual;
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
			dust.LifeTimeChange = dust.SpeedChange = dust.GravityChange = true;
			dust.LifeTimeTransitionTime = dust.SpeedTransitionTime = dust.GravityTransitionTime = 4f;
			dust.LifeTimeFrom = 1f; dust.LifeTimeTo = 5f;
			dust.SpeedFrom = 0f; dust.SpeedTo = 2f;
			dust.GravityFrom = 0f; dust.GravityTo = 1f;
		}
	}
}
