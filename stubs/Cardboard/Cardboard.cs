// Stand-in for the Google Cardboard SDK (Cardboard, StereoController, CardboardHead), as the device:
// the head's orientation and the viewer's trigger come from the host (the player's `look` and `trigger`),
// the VR mode is kept, Recenter drops the head's yaw and the settings dialog prints that it opens.
using UnityEngine;

public partial class Cardboard : MonoBehaviour
{
	static Cardboard sdk;
	static bool pendingTrigger;
	/// The device's head orientation (the host turns it with `look`).
	public static Quaternion DeviceOrientation = Quaternion.identity;
	int updatedFrame = -1;
	bool triggered;

	public static Cardboard SDK { get { return sdk; } }
	/// The StereoController on the main camera.
	public static StereoController Controller { get { Camera cam = Camera.main; return cam != null ? cam.GetComponent<StereoController>() : null; } }

	public bool VRModeEnabled { get; set; }
	/// True in the frame in which the viewer's trigger was pulled.
	public bool Triggered { get { UpdateState(); return triggered; } }

	/// The host's side: the viewer's trigger is pulled (lost when no Cardboard runs).
	public static void PullTrigger() { pendingTrigger = sdk != null; }

	void Awake() { if (sdk == null) sdk = this; }
	void OnDestroy() { if (sdk == this) sdk = null; }

	/// Reads the device once a frame.
	public void UpdateState()
	{
		if (updatedFrame == Time.frameCount) return;
		updatedFrame = Time.frameCount;
		triggered = pendingTrigger;
		pendingTrigger = false;
	}

	public void Recenter()
	{
		Vector3 e = DeviceOrientation.eulerAngles;
		DeviceOrientation = Quaternion.Euler(e.x, 0f, e.z);
	}

	public void ShowSettingsDialog() { Debug.Log("[Cardboard] the viewer settings dialog opens"); }
}

/// On the camera: the camera and the head above it.
public partial class StereoController : MonoBehaviour
{
	public Camera cam { get { return GetComponent<Camera>(); } }
	public CardboardHead Head { get { return GetComponentInParent<CardboardHead>(); } }
}

/// Turns its object as the device's head, relative to target when set, and tells OnHeadUpdated.
public partial class CardboardHead : MonoBehaviour
{
	public delegate void HeadUpdatedDelegate(GameObject head);
	public event HeadUpdatedDelegate OnHeadUpdated;
	public Transform target;

	void LateUpdate()
	{
		if (Cardboard.SDK != null) Cardboard.SDK.UpdateState();
		if (target == null) transform.localRotation = Cardboard.DeviceOrientation;
		else transform.rotation = target.rotation * Cardboard.DeviceOrientation;
		if (OnHeadUpdated != null) OnHeadUpdated(gameObject);
	}
}
