/// <summary>
/// The states of a POI marker: Shown is the hidden start (not rendered), Idle is visible, Hover is gazed at, Open shows the information panel.
/// </summary>
public enum PoiMarkerState
{
	Shown,
	Idle,
	Hover,
	Open
}
