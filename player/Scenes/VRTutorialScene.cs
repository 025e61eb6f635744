namespace Player
{
	/// A stub of the VR tutorial (its content is the next issue's): only the VR frame, so that the mobile start has a target.
	[Scene("VRTutorial")]
	public static class VRTutorialScene
	{
		public static void Build() { VREntranceScene.Frame(); }
	}
}
