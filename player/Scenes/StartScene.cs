using UnityEngine;

namespace Player
{
	/// The first scene: the splash SceneLoader preloads UICore and loads Panels.
	[Scene("Start")]
	public static class StartScene
	{
		public static void Build()
		{
			SceneLoader loader = Kit.Add<SceneLoader>("SceneLoader");
			loader.IsSplash = true;
			loader.timeUntilNextSceneLoad = 1f;
			loader.absoluteTargetScene = "Panels";
			loader.additiveTargetScenes = new[] { "UICore" };
			Kit.Object("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		}
	}
}
