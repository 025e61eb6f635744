using UnityEngine;

/// <summary>
/// A point of a path (a POI of the Transform kinds): where it stands, with the data of its table row.
/// </summary>
public class PoiTransform : MonoBehaviour
{
	public string poiId;
	public PoiType type;
	public float east;
	public float north;
	public float elevation;
	public int priority;
}
