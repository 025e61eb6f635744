namespace Player
{
	/// The VR selection menu: the same VR frame; its menu switches to the sub-scenes.
	[Scene("VRSelection")]
	public static class VRSelectionScene
	{
		public static void Build() { VREntranceScene.Frame(); DevTools.AddToVRSelection(); }
	}
}
