using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The Diretissima over the VR frame: the terrain with its glass view of the base tunnel (EnvironementControl),
	/// the GBT line, the GBT POI and a text POI, the tunnel's path with its cut lines under the terrain.
	[Scene("VRDirettissima")]
	public static class VRDirettissimaScene
	{
		public static void Build()
		{
			VREntranceScene.Frame();
			VRTutorialScene.Dispenser();

			EnvironementControl environment = Kit.Add<EnvironementControl>("EnvironementControl");
			environment.CapMeshRenderer = Kit.Add<MeshRenderer>("TerrainCap", environment.transform);
			environment.InnerMeshRenderer = Kit.Add<MeshRenderer>("TerrainInner", environment.transform);
			environment.TerrainMaterial = new Material(Shader.Find("Standard")) { name = "Terrain" };
			environment.TerrainMaterialGlas = new Material(Shader.Find("Brararix/TerrainGlas")) { name = "TerrainGlas" };
			environment.GBTLine = Kit.Add<PathToVectorLine>("GBTLine");
			environment.GBTLine.YLineOffset = 2f;
			VRRaceScene.Points(environment.GBTLine.transform, new Vector3(-20, -40, 100), new Vector3(-20, -40, 400));

			// no director here: the scene's markers show from the start
			PoiMarkerRingImageGBT gbt = VRTutorialScene.Marker<PoiMarkerRingImageGBT>("GBTPOI", new Vector3(-20, 10, 150), "GBT_STAGE_SEDRUN", PoiType.GBTImage);
			gbt.RenderingActive = true;
			gbt.groundMarker = Kit.Image("GroundMarker", gbt.transform);
			VRTutorialScene.TextPanel(gbt).lineColor = new Color(1f, 0.5f, 0f, 1f);
			PoiMarkerRingImage temp = VRTutorialScene.Marker<PoiMarkerRingImage>("TempPOI", new Vector3(30, 15, 120), "GBT_TEMP", PoiType.GBTText);
			temp.RenderingActive = true;
			VRTutorialScene.TextPanel(temp);

			PathProgression tunnel = Kit.Add<PathProgression>("GBTPath");
			tunnel.PathTunnelMaterial = new Material(Shader.Find("Vectrosity/Tunnel")) { name = "Tunnel" };
			VRRaceScene.Points(tunnel.transform, new Vector3(-20, -50, 100), new Vector3(-20, -50, 400));
			TunnelCutLines cuts = tunnel.gameObject.AddComponent<TunnelCutLines>();
			cuts.LineMaterial = new Material(Shader.Find("Vectrosity/Cut")) { name = "CutLine" };
			cuts.LineColor = Color.red;
			GameObject terrain = Kit.Object("Terrain", null, typeof(BoxCollider));
			terrain.layer = LayerMask.NameToLayer("RayCastTest");
			terrain.transform.position = new Vector3(-20, -30, 200);
			terrain.GetComponent<BoxCollider>().size = new Vector3(100, 20, 100);
		}
	}
}
