using UnityEngine;

/// <summary>
/// Shows the scene's markers of the visible kinds and hides the others.
/// </summary>
public class PoiFilterManager : SingletonScene<PoiFilterManager>
{
    public PoiType[] VisibleTypes = new PoiType[0];

    public void ApplyPoiTypeFilter()
    {
        foreach (PoiMarkerBase marker in FindObjectsOfType<PoiMarkerBase>())
        {
            marker.RenderingActive = System.Array.IndexOf(VisibleTypes, marker.type) >= 0;
        }
    }
}
