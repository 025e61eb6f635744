/*
 * Turns a table of POI entries into scene objects. Each entry's type picks a prefab, which is
 * instantiated, named, placed from its LV03 east/north/height values and given its id, type and
 * priority. CreatePOIsFromTable clears and refills the container from TransformToUse.
 * CreatePOIPathFromTable instead parents the objects under PathProgression, tags them and has its
 * PathHelper rebuild waypoints. Entries whose type has no prefab are skipped with a warning.
 */
using Lorrerel.Engine.MathUtils;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class POIFactory : MonoBehaviour
{
	public string GOOGLE_SHEET_ID = "YOUR_GOOGLE_SHEET_ID";

	[Header("Prefabs")]
	public GameObject BigCityPOI;
	public GameObject CityPOI;
	public GameObject LakePOI;
	public GameObject LandmarkPOI;

	public GameObject AttractionPOI;
	public GameObject TourismPOI;
	public GameObject TourismImagePOI;
	public GameObject GBTTextPOI;
	public GameObject GBTImagePOI;
	public GameObject GBTLabelPOI;
	public GameObject PeakPOI;
	public GameObject TranformPOI;
	public GameObject EastereggPOI;
	public GameObject PortalLabelPOI;
	public GameObject PortalImagePOI;
	[Header("Other Transform as Parent")]
	public Transform OtherTransform;

	/// <summary>
	/// Container used by CreatePOIsFromTable and DeleteChildren: OtherTransform when assigned,
	/// otherwise this object's own transform.
	/// </summary>
	public Transform TransformToUse
	{
		get
		{
			if (OtherTransform != null)
			{
				return OtherTransform;
			}
			return this.transform;
		}
	}

	[Tooltip("Has to be the same as the 'TransformTag' of the ")]
	[Header("Tag for Path Transforms")]
	public PathProgression PathProgression;

	public static string GroupNavigation = "NavGroup";
	public static string GroupInformation = "InfoGroup";
	public static string GroupRace = "RaceGroup";

	public void CreatePOIsFromTable(Dictionary<string, POITableEntry> poiTable)
	{
		// Clearing first means a repeated call replaces the POIs instead of adding a second set.
		DeleteChildren();

		Debug.Log("Create POIs (" + poiTable.Count + ") from Table id: " + GOOGLE_SHEET_ID);

		foreach (var entry in poiTable)
		{
			var POI = InstantiatePOI(entry, true);
			if (POI != null)
			{
				POI.transform.SetParent(TransformToUse);
			}
			else
			{
				Debug.LogWarningFormat("CreatePOIsFromTable:Could not create POI: {0}", entry.Key);
			}
		}
	}

	public void CreatePOIPathFromTable(Dictionary<string, POITableEntry> poiTable)
	{
		Debug.Log("Create POI Path (" + poiTable.Count + ") from Table id: " + GOOGLE_SHEET_ID);
		// Old waypoints are removed first, and UpdatePathWaypoints runs last. By then every new
		// POI is parented under PathProgression and carries the helper's TransformTag.
		PathProgression.GetComponent<PathHelper>().RemoveTransformWaypoints();

		foreach (var entry in poiTable)
		{
			var POI = InstantiatePOI(entry, false);
			if (POI != null)
			{
				// Passing true keeps the world position computed from the LV03 coordinates when
				// reparenting.
				POI.transform.SetParent(PathProgression.transform, true);
				POI.tag = PathProgression.GetComponent<PathHelper>().TransformTag;
			}
			else
			{
				Debug.LogWarningFormat("CreatePOIPathFromTable: Could not create POI: {0}", entry.Key);
			}
		}

		PathProgression.GetComponent<PathHelper>().UpdatePathWaypoints();
	}

	private void DeleteChildren()
	{
		Transform container = this.TransformToUse;
		// The array holds the container itself and all descendants at every depth. Destroying a
		// parent also destroys its children, which then compare equal to null through Unity's
		// overloaded operator and are skipped.
		Transform[] CloneArray = container.GetComponentsInChildren<Transform>();
		foreach (Transform child in CloneArray)
		{
			if (child != null && child != container)
			{
				DestroyImmediate(child.gameObject);
			}
		}
	}

	private GameObject InstantiatePOI(KeyValuePair<string, POITableEntry> entryPair, bool initInfo)
	{
		var type = entryPair.Value.Type;

		var prefab = SelectPrefabForEntryType(type);
		if (prefab != null)
		{
			var instance = Instantiate(SelectPrefabForEntryType(entryPair.Value.Type));
			// For example, type City and key 42 give the name City-42.
			instance.name = string.Format("{0}-{1}", type.ToString(), entryPair.Key);
			instance.transform.position = GeoMath.LV03toUnity(entryPair.Value.East, entryPair.Value.North, entryPair.Value.Height);

			// Only PoiType.Transform takes this branch; TransformIn and TransformOut share its
			// prefab but go to the marker branch and read PoiMarkerBase.
			if (type == PoiType.Transform)
			{
				// set transformPoi properties
				var trafoPoi = instance.GetComponent<PoiTransform>();
				trafoPoi.east = entryPair.Value.East;
				trafoPoi.north = entryPair.Value.North;
				trafoPoi.elevation = entryPair.Value.Height;
				trafoPoi.poiId = entryPair.Key;
				trafoPoi.type = entryPair.Value.Type;
				trafoPoi.priority = entryPair.Value.Priority;
			}
			else
			{
				// set properties
				var markerPoi = instance.GetComponent<PoiMarkerBase>();
				markerPoi.east = entryPair.Value.East;
				markerPoi.north = entryPair.Value.North;
				markerPoi.elevation = entryPair.Value.Height;
				markerPoi.poiId = entryPair.Key;
				markerPoi.type = entryPair.Value.Type;
				markerPoi.priority = entryPair.Value.Priority;

				// A positive offset raises only a ring marker's pivot: an offset of 5 adds 5 to
				// its local y. Zero or negative offsets and non-ring markers leave it unchanged.
				if (entryPair.Value.MarkerOffset > 0)
				{
					if (markerPoi is PoiMarkerRing)
					{
						PoiMarkerRing ring = markerPoi as PoiMarkerRing;
						Vector3 pivotPosition = ring.MarkerPivotTransform.localPosition;
						pivotPosition.y += entryPair.Value.MarkerOffset;
						ring.MarkerPivotTransform.localPosition = pivotPosition;
					}
				}

				// Only CreatePOIsFromTable passes true, shrinking the info panel to a tenth and
				// placing it 20 units above its anchor. Path POIs keep the prefab's layout.
				if (initInfo)
				{
					// set proper init transformation
					var infoRectTransform = markerPoi.poiInformation.transform as RectTransform;
					infoRectTransform.localScale = Vector3.one * 0.1f;
					infoRectTransform.anchoredPosition = new Vector2(0f, 20f);
				}
			}
			return instance;
		}
		return null;
	}

	private GameObject SelectPrefabForEntryType(PoiType type)
	{
		// Unknown types, unlisted types and unassigned prefab fields all yield null, so
		// InstantiatePOI returns null and the caller logs a warning. PortalRaceCopy maps to
		// PortalImagePOI.
		switch (type)
		{
			case PoiType.Unknown:
				return null;
			case PoiType.BigCity:
				return BigCityPOI;

			case PoiType.City:
				return CityPOI;

			case PoiType.Lake:
				return LakePOI;

			case PoiType.Landmark:
				return LandmarkPOI;

			case PoiType.Attraction:
				return AttractionPOI;

			case PoiType.Tourism:
				return TourismPOI;

			case PoiType.TourismImage:
				return TourismImagePOI;

			case PoiType.Peak:
				return PeakPOI;

			case PoiType.GBTLabel:
				return GBTLabelPOI;

			case PoiType.GBTText:
				return GBTTextPOI;

			case PoiType.GBTImage:
				return GBTImagePOI;

			case PoiType.PortalRaceCopy:
				return PortalImagePOI;

			case PoiType.Easteregg:
				return EastereggPOI;

			case PoiType.PortalLabel:
				return PortalLabelPOI;

			case PoiType.Transform:
			case PoiType.TransformIn:
			case PoiType.TransformOut:
				return TranformPOI;

			default:
				return null;
		}
	}

	/// <summary>
	/// Searches this object's own descendants, not TransformToUse, for the first one with exactly
	/// this name. If none exists, it creates an empty GameObject with that name under this
	/// transform, so later calls find it.
	/// </summary>
	private Transform FindGroupParent(string groupName)
	{
		var results = GetComponentsInChildren<Transform>();
		Transform result = null;

		for (int i = 0; i < results.Length && result == null; i++)
		{
			var tr = results[i];
			if (tr != null && tr != transform && tr.name.Equals(groupName))
			{
				result = tr;
			}
		}
		if (result == null)
		{
			var go = new GameObject();
			go.name = groupName;
			go.transform.parent = this.transform;
			result = go.transform;
		}
		return result;
	}
}
