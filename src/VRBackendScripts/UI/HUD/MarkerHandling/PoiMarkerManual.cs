/// <summary>
/// A static marker: it opens its panel as soon as it is shown and stays open until it is hidden; gaze and button leave it alone.
/// </summary>
public class PoiMarkerManual : PoiMarkerBase
{
	public override void OnStateChangeEnded(PoiMarkerState from, PoiMarkerState to)
	{
		if (to == PoiMarkerState.Idle)
		{
			OnButtonDownSave();
		}
	}

	protected override bool CloseRequest()
	{
		return false;
	}
}
