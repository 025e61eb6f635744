// Stand-in for UnityEngine.UI.CanvasScaler (issue 5's part): the pixels per unit of a world canvas's dynamic texts.
namespace UnityEngine.UI
{
	public partial class CanvasScaler
	{
		public float dynamicPixelsPerUnit = 1f;
	}
}
