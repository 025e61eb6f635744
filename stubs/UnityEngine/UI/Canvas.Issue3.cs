// Stand-in for Unity's Canvas (more members): the pixel rectangle a screen-space canvas covers.
namespace UnityEngine
{
	public partial class Canvas
	{
		/// A screen-space canvas covers the whole screen.
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
	}
}
