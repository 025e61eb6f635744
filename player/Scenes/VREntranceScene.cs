/*
 * Builds the VR frame that this scene's Build and the other VR scenes call through Frame. First
 * comes a scene manager holding a world-space menu with three scene buttons, two arrows and a fade
 * sphere. Then comes a Cardboard camera rig whose head carries the main camera, along with input,
 * reticle colours, a compass and a HUD. SceneButton places one menu button and gives it a target
 * scene type and a label key.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The VR entrance: the VR scene manager and the camera rig (the first ones survive the VR scene switches).
	[Scene("VREntrance")]
	public static class VREntranceScene
	{
		public static void Build() { Frame(); }

		/// The VR frame that every VR scene holds: the scene manager with its menu, and the camera rig.
		public static void Frame()
		{
			VRSceneManagerSingleton manager = Kit.Add<VRSceneManagerSingleton>("VRSceneManager");
			Canvas menu = Kit.UI("MenuCanvas", manager.transform, typeof(Canvas), typeof(CanvasScaler), typeof(CanvasGroup)).GetComponent<Canvas>();
			menu.renderMode = RenderMode.WorldSpace;
			// At scale 0.01 one canvas unit is 0.01 world units, so buttons at x -150, 0 and 150
			// stand 1.5 units apart.
			menu.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			manager.menuCanvas = menu;
			SceneButton("DiretissimaButton", menu.transform, VRSceneType.Diretissima, -150, "VRS_SCENE_DIRETISSIMA_TITLE");
			SceneButton("RaceButton", menu.transform, VRSceneType.Race, 0, "VRS_SCENE_RACE_TITLE");
			SceneButton("GalleryButton", menu.transform, VRSceneType.Gallery, 150, "VRS_SCENE_GALLERY_TITLE");
			// The left arrow is element 0 and the right arrow is element 1.
			manager.arrows = new[] { Kit.Object("ArrowLeft", manager.transform), Kit.Object("ArrowRight", manager.transform) };
			GameObject sphere = Kit.Object("FadeSphere", manager.transform, typeof(MeshRenderer));
			sphere.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Unlit/FadeSphere")) { name = "FadeSphere" };
			manager.fadeSphereTransform = sphere.transform;

			VRCameraSingleton rig = Kit.Add<VRCameraSingleton>("VRCameraRig");
			Kit.Add<Cardboard>("Cardboard", rig.transform);
			CardboardHead head = Kit.Add<CardboardHead>("Head", rig.transform);
			// The camera is a child of the head, so it follows the head's transform. Its
			// StereoController sits on the same object.
			GameObject cam = Kit.Object("Main Camera", head.transform, typeof(Camera), typeof(StereoController));
			// The MainCamera tag is what Camera.main looks up.
			cam.tag = "MainCamera";
			rig.brararixInput = Kit.Add<VRInput>("VRInput", rig.transform);
			// The menu reticle and the scene reticle each have a point colour and a ring colour;
			// both rings use half alpha.
			rig.rectileMenuPointColor = new Color(1f, 0.5f, 0f, 1f);
			rig.rectileMenuRingColor = new Color(1f, 0.5f, 0f, 0.5f);
			rig.rectileScenePointColor = Color.white;
			rig.rectileSceneRingColor = new Color(1f, 1f, 1f, 0.5f);
			Kit.Object("Compass", rig.transform, typeof(VRCameraTransformCopy), typeof(NorthPointer));
			Kit.Add<SmoothCameraAlignement>("HUD", rig.transform);
		}

		/// A gaze button 3 m in front of the menu's centre.
		static void SceneButton(string name, Transform menu, VRSceneType type, float x, string labelKey)
		{
			GameObject g = Kit.UI(name, menu, typeof(Image));
			// Only x differs between buttons; at the menu's 0.01 scale, z 300 is 3 units.
			g.transform.localPosition = new Vector3(x, 0, 300);
			g.AddComponent<VRSceneSelectionButton>().sceneType = type;
			Kit.Text("Label", g.transform, labelKey);
		}
	}
}
