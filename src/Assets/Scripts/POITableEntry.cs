/// <summary>
/// A row of the POI table: the kind, the Swiss coordinates (LV03) and height, the priority and the marker's lift.
/// </summary>
public class POITableEntry
{
	public PoiType Type;
	public float East;
	public float North;
	public float Height;
	public int Priority;
	public float MarkerOffset;
}
