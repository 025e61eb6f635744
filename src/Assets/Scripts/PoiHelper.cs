/*
 * Static helpers for progress ratios and for placing, turning and scaling world-space objects
 * relative to the VR camera. AlignAllToCamera starts from the values in a TransformSave. It
 * computes yaw, distance-based scale and clamped elevation with the Align methods and writes all
 * three to the target. The t parameter blends each one from the saved value (0) to the aligned
 * value (1).
 */
using UnityEngine;
using UnityEngine.UI;

public class PoiHelper
{
	static Vector3[] _corners = new Vector3[4];

	/// <summary>
	/// Start 10, end 20 and actual 15 give 0.5; values outside the range clamp to 0 or 1.
	/// </summary>
	public static float Progress01(float start, float end, float actual)
	{
		return Mathf.Clamp01((actual - start) / (end - start));
	}

	public static float InvProgress01(float start, float end, float actual)
	{
		return 1 - Progress01(start, end, actual);
	}

	public static Vector3 GetCameraUILookAtCorrectedPosition(Transform uiTarget)
	{
		return GetCameraUILookAtCorrectedPosition(VRCameraSingleton.GetVRCameraTransform().position, uiTarget.position);
	}

	/// <summary>
	/// Reflects the camera through the target: camera (0,0,0) and target (0,0,5) give (0,0,10). A
	/// look rotation toward that point therefore turns the forward axis away from the camera.
	/// </summary>
	public static Vector3 GetCameraUILookAtCorrectedPosition(Vector3 cameraPosition, Vector3 targetPosition)
	{
		return targetPosition + (targetPosition - cameraPosition);
	}

	public static Vector2 GetRectTransformLocalCenter(RectTransform rectTransform)
	{
		// rect.x and rect.y are the bottom-left corner relative to the pivot, so this returns
		// size/2 + (x, y), the rect centre. A 100x50 rect with a centred pivot gives (0,0).
		Vector3 center = rectTransform.rect.size / 2;
		Vector3 bottom_left = new Vector3(-rectTransform.rect.x, -rectTransform.rect.y);
		return center - bottom_left;
	}

	public static Vector3 GetRectTransformGlobalCenter(RectTransform rectTransform, bool searchInChildsIfZero = false)
	{
		var rect = rectTransform.rect;
		// A zero-width or zero-height rect falls back to its first child's corners; the centre is
		// the mean of the four world corners in the shared buffer.
		if (searchInChildsIfZero && (rect.width == 0 || rect.height == 0) && rectTransform.childCount > 0)
		{
			var childRT = rectTransform.GetChild(0) as RectTransform;
			childRT.GetWorldCorners(_corners);
		}
		else
		{
			rectTransform.GetWorldCorners(_corners);
		}

		return (_corners[0] + _corners[1] + _corners[2] + _corners[3]) / 4f;
	}

	/// <param name="t">value [0,1]</param>
	public static void AlignAllToCamera(Transform uiTarget, TransformSave transformSave, float targetDistance, float minHeight, float maxHeight, float t = 1)
	{
		var cameraTransform = VRCameraSingleton.GetVRCameraTransform();
		var camPosition = cameraTransform.position;
		var uiPosition = uiTarget.position;

		var initRot = transformSave.rotation;
		var newRot = AlignRotationToCameraHorizontal(camPosition, uiPosition, initRot, t);

		var initScale = transformSave.localScale;
		var newScale = AlignScaleToCamera(camPosition, uiPosition, initScale, targetDistance, t);

		var initPos = transformSave.position;
		var newPos = AlignElevationToCamera(camPosition, cameraTransform.forward, uiPosition, initPos, minHeight, maxHeight, t);

		uiTarget.rotation = newRot;
		uiTarget.position = newPos;
		uiTarget.localScale = newScale;
	}

	public static Quaternion AlignRotationToCameraHorizontal(Vector3 cameraPosition, Vector3 actualPosition, Quaternion initRotation, float t = 1)
	{
		var uiPosition = GetCameraUILookAtCorrectedPosition(cameraPosition, actualPosition);

		Vector3 delta = uiPosition - cameraPosition;
		// Dropping y keeps only yaw, and t at or below 0 returns initRotation exactly.
		delta.y = 0;
		var newRot = Quaternion.LookRotation(delta, Vector3.up);
		if (t > 0)
		{
			newRot = Quaternion.Lerp(initRotation, newRot, t);
		}
		else
		{
			newRot = initRotation;
		}
		return newRot;
	}

	public static Vector3 AlignScaleToCamera(Vector3 cameraPosition, Vector3 actualPosition, Vector3 initScale, float targetDistance, float t = 1f)
	{
		float magnitude = (cameraPosition - actualPosition).magnitude;
		return AlignScaleToCamera(cameraPosition, actualPosition, magnitude, initScale, targetDistance, t);
	}

	public static Vector3 AlignScaleToCamera(Vector3 cameraPosition, Vector3 actualPosition, float deltaMagnitude, Vector3 initScale, float targetDistance, float t = 1f)
	{
		// Scale grows linearly with distance and equals 1 at targetDistance: 200 units away with
		// targetDistance 100 gives 2.
		float s = deltaMagnitude / targetDistance;
		var newScale = new Vector3(s, s, s);
		return Vector3.Lerp(initScale, newScale, t);
	}

	public static Vector3 AlignElevationToCamera(Vector3 cameraPosition, Vector3 cameraForward, Vector3 actualPosition, Vector3 initPosition, float minHeight, float maxHeight, float t = 1f)
	{
		Vector3 deltaCameraPos = initPosition - cameraPosition;
		deltaCameraPos.y = 0;
		float deltaMagnitude = deltaCameraPos.magnitude;

		Vector3 cameraForwardHorizontal = cameraForward;
		cameraForwardHorizontal.y = 0;
		var forwardMagnitude = cameraForwardHorizontal.magnitude;

		// This is the height where the camera's forward ray reaches the saved position's
		// horizontal distance. Camera y 10, forward (0,-0.6,0.8) and distance 40 give 10 -
		// 0.6*40/0.8 = -20, then clamped to [minHeight, maxHeight]. Only y changes.
		float newHeight = cameraPosition.y + cameraForward.y * deltaMagnitude / forwardMagnitude;

		Vector3 newPosition = initPosition;
		newPosition.y = Mathf.Clamp(newHeight, minHeight, maxHeight);

		return Vector3.Lerp(initPosition, newPosition, t);
	}

	public static Vector3 OffsetPositionFromTargetToCamera(Vector3 cameraPosition, Vector3 initPosition, float offsetToInit, float t = 1f)
	{
		Vector3 directionToCam = cameraPosition - initPosition;
		Vector3 newPos;

		// Moves offsetToInit toward the camera, or only halfway when the camera is nearer than
		// that, so the point never passes it. An offset of 5 with the camera 4 away moves 2.
		if (directionToCam.sqrMagnitude < offsetToInit * offsetToInit)
		{
			newPos = initPosition + directionToCam / 2;
		}
		else
		{
			Vector3 directionToCamNormalized = directionToCam.normalized;
			newPos = initPosition + directionToCamNormalized * offsetToInit;
		}
		return Vector3.Lerp(initPosition, newPos, t);
	}

	public static Vector3 OffsetPositionFromTargetToCameraWithScale(Vector3 deltaCameraToInit, float deltaMagnitude, Vector3 initPosition, float offsetMagnitude, ref float targetScale, float t = 1f)
	{
		// d is the non-negative root of 2d² + s·d − s·D = 0, with s the scale and D
		// deltaMagnitude. For s 1 and D 3, the square root is 5 and the first root is -1.5, so d =
		// 1.
		float sqrt = Mathf.Sqrt(targetScale * (targetScale + 8 * deltaMagnitude));
		float d = (targetScale + sqrt) / -4;
		if (d < 0)
		{
			d = (targetScale - sqrt) / -4;
		}

		Vector3 newPos = initPosition + deltaCameraToInit * (d / deltaMagnitude);

		// The returned scale becomes 2d/offsetMagnitude, blended by t and passed back through the
		// ref argument.
		float targetScale2 = targetScale * (2 * d / (targetScale * offsetMagnitude));
		targetScale = Mathf.Lerp(targetScale, targetScale2, t);
		return Vector3.Lerp(initPosition, newPos, t);
	}

	public static Vector3 OffsetPositionFromCameraToTarget(Vector3 cameraPosition, Vector3 initPosition, float offsetToCameraFactor, float maxDistance, float t = 1f)
	{
		Vector3 directionToCam = cameraPosition - initPosition;
		Vector3 offSetVector = offsetToCameraFactor * directionToCam;

		// The cap keeps the result at most maxDistance from the camera. Distance 100, factor 0.5
		// and max 20 put it 20 units from the camera toward the target.
		if (offSetVector.sqrMagnitude > maxDistance * maxDistance)
		{
			offSetVector.Normalize();
			offSetVector = offSetVector * maxDistance;
		}

		Vector3 newPos = cameraPosition - offSetVector;
		return Vector3.Lerp(initPosition, newPos, t);
	}

	public static void GetCameraUpVector(Transform cameraTransform, Vector3 origin, out Vector3 up, out Vector3 left)
	{
		var direction = cameraTransform.position - origin;
		// Negating the horizontal parts mirrors the camera around the vertical axis through
		// origin, so left and up come out perpendicular to the view direction. If origin is level
		// with the camera or directly above or below it, both cross products are zero.
		var camMirror = new Vector3(-direction.x, direction.y, -direction.z);

		left = Vector3.Cross(camMirror, direction);
		up = Vector3.Cross(direction, left);

		// adjust directions to compare with camera
		if (Vector3.Dot(up, cameraTransform.up) < 0)
		{
			up = up * -1;
			left = Vector3.Cross(up, direction);
		}
		left.Normalize();
		up.Normalize();
		Debug.DrawLine(origin, origin + left * 10, Color.red);
		Debug.DrawLine(origin, origin + up * 10, Color.green);
		Debug.DrawLine(origin, origin + (up + left) * 10, Color.yellow);
	}
}
