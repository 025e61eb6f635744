/// <summary>
/// The kind of a point of interest (a column of the POI table); the filter shows markers by kind.
/// </summary>
public enum PoiType
{
	Unknown,
	BigCity,
	City,
	Lake,
	Landmark,
	Attraction,
	Tourism,
	TourismImage,
	Peak,
	GBTLabel,
	GBTText,
	GBTImage,
	PortalRaceCopy,
	Easteregg,
	PortalLabel,
	Transform,
	TransformIn,
	TransformOut
}
