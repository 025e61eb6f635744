using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The 360° photo gallery over the VR frame: the photo sphere with its cubemaps (FotoSwitcher) and the help canvas.
	[Scene("VRGallery")]
	public static class VRGalleryScene
	{
		public static void Build()
		{
			VREntranceScene.Frame();
			FotoSwitcher switcher = Kit.Add<FotoSwitcher>("PhotoSphere");
			switcher.GetComponent<MeshRenderer>().sharedMaterial = new Material(Shader.Find("Skybox/Cubemap")) { name = "PhotoSphere" };
			switcher.Textures = new[] { Cubemap("Gallery1"), Cubemap("Gallery2"), Cubemap("Gallery3") };
			// the sphere's material starts with the first photo
			switcher.GetComponent<MeshRenderer>().sharedMaterial.SetTexture("_Tex", switcher.Textures[0]);

			GameObject help = Kit.UI("HelpCanvas", null, typeof(Canvas));
			help.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			help.transform.position = new Vector3(0, 0, 3);
			help.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
			Image background = Kit.Image("Background", help.transform);
			Text title = Kit.Text("Title", help.transform, "GALLERY_INFO_TITLE");
			Text text = Kit.Text("Text", help.transform, "GALLERY_INFO_TEXT");
			switcher.canvasToKill = help;
			switcher.canvases = new[] { background.gameObject, title.gameObject, text.gameObject };
		}

		static Cubemap Cubemap(string name) { return new Cubemap { name = name }; }
	}
}
