/// <summary>
/// Called when the VR mode is switched on or off.
/// </summary>
public delegate void VRModeChangedHandler(bool vrModeOn);
