// Stand-in for Unity's RectTransformUtility: whether a screen point lies on a UI rectangle.
namespace UnityEngine
{
	public static partial class RectTransformUtility
	{
		/// The rectangle's world corners seen through the camera (without one: world is screen space).
		public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
		{
			Vector3[] corners = new Vector3[4];
			rect.GetWorldCorners(corners);
			Vector3 min = cam == null ? corners[0] : cam.WorldToScreenPoint(corners[0]);
			Vector3 max = cam == null ? corners[2] : cam.WorldToScreenPoint(corners[2]);
			return screenPoint.x >= Mathf.Min(min.x, max.x) && screenPoint.x <= Mathf.Max(min.x, max.x)
				&& screenPoint.y >= Mathf.Min(min.y, max.y) && screenPoint.y <= Mathf.Max(min.y, max.y);
		}
	}
}
