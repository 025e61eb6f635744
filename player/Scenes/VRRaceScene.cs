/*
 * Builds the race on the VR frame and line dispenser: one director object carrying DirectorRace
 * and VRPathProgressionDirector, four timed routes, the POI markers with their tables, two
 * zeppelins and a car trail. Route, Table, Rows and Zeppelin are small builders. Points is public
 * because the Diretissima scene also lays its lines with it. The start trigger sends
 * StartRaceProgress to the director object. Both tables get the progression director's own Paths
 * array, and Rows builds one row per route.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The race over the VR frame: four routes from Erstfeld to Biasca, the welcome, the start trigger with the
	/// start table, the arrow, the zeppelins on their paths, a racer, the finish with the end table, a car on its trail.
	[Scene("VRRace")]
	public static class VRRaceScene
	{
		public static void Build()
		{
			VREntranceScene.Frame();
			VRTutorialScene.Dispenser();
			// Only these three types are shown. The trigger, finish, racer and zeppelin markers
			// use exactly these types; the welcome marker has none.
			Kit.Add<PoiFilterManager>("PoiFilterManager").VisibleTypes = new[] { PoiType.PortalLabel, PoiType.PortalRaceCopy, PoiType.Attraction };

			GameObject directors = Kit.Object("RaceDirector");
			// Both directors sit on one GameObject, which is the trigger's only message target.
			DirectorRace race = directors.AddComponent<DirectorRace>();
			VRPathProgressionDirector progression = directors.AddComponent<VRPathProgressionDirector>();
			progression.StartDelaySeconds = 3f;
			progression.AnimationMultiplier = 10f;
			progression.Views = new[] { new ProgressionView { ViewMins = 100f, PathMins = 0f } };
			// Each route's minutes are its drive time: GBT 22, road 75, rail 60, pass 90. All
			// routes run from z 100 to z 400; road, rail and pass bend through a point at z 250.
			progression.Paths = new[]
			{
				Route("RouteGBT", 22, new Vector3(-20, -30, 100), new Vector3(-20, -30, 400)),
				Route("RouteRoad", 75, new Vector3(0, 0, 100), new Vector3(40, 0, 250), new Vector3(0, 0, 400)),
				Route("RouteRail", 60, new Vector3(20, 10, 100), new Vector3(60, 30, 250), new Vector3(20, 10, 400)),
				Route("RoutePass", 90, new Vector3(40, 20, 100), new Vector3(90, 80, 250), new Vector3(40, 20, 400))
			};

			// This is the same position the tutorial gives its welcome marker.
			PoiMarkerManual welcome = VRTutorialScene.Manual("WelcomePOI", new Vector3(0, 2, 30));
			Transform w = VRTutorialScene.Panel<PoiInformationPanelStart>(welcome).transform;
			Kit.Text("Title", w, "RACE_START_TITLE");
			Kit.Text("Text", w, "RACE_START_TEXT_1");

			PoiMarkerTrigger trigger = VRTutorialScene.Marker<PoiMarkerTrigger>("StartRaceTrigger", new Vector3(0, 5, 60), "RACE_ERSTFELD", PoiType.PortalLabel);
			trigger.MessageTargets = new[] { directors };
			trigger.Message = "StartRaceProgress";
			trigger.finalYPosition = 40f;
			// The start table gets a countdown label and a CanvasGroup named Tracks that holds the
			// rows, so the rows can be hidden as one group while the countdown runs.
			PoiInformationPanelRaceStartTable start = Table<PoiInformationPanelRaceStartTable>(trigger, progression);
			start.countdownLabel = Kit.Text("Countdown", start.transform);
			start.hideForCountdown = Kit.UI("Tracks", start.transform, typeof(CanvasGroup)).GetComponent<CanvasGroup>();
			Rows(start, start.hideForCountdown.transform);

			PoiMarkerRingImage finish = VRTutorialScene.Marker<PoiMarkerRingImage>("FinishPOI", new Vector3(0, 20, 400), "RACE_BIASCA", PoiType.PortalRaceCopy);
			PoiInformationPanelRaceEndTable end = Table<PoiInformationPanelRaceEndTable>(finish, progression);
			// The end table's rows go straight onto the panel, with no group around them.
			Rows(end, end.transform);

			VRTutorialScene.TextPanel(VRTutorialScene.Marker<PoiMarkerRingRacer>("RacerPOI", new Vector3(-20, 10, 200), "TBM_GRIPPER", PoiType.PortalRaceCopy));

			race.welcomeMarker = welcome;
			// The arrow is a child of the trigger, so it moves with it.
			race.arrowDown = Kit.Object("ArrowDown", trigger.transform);
			race.startRaceTrigger = trigger;
			// The zeppelins fly from z 100 to z 400, one at height 30 over the GBT line and one at
			// height 40.
			race.zeppelinGBTEscort = Zeppelin("ZeppelinGBT", "GBT_TECH", new Vector3(-20, 30, 100), new Vector3(-20, 30, 400));
			race.zeppelinCarEscort = Zeppelin("ZeppelinCar", "GBT_ZA_AMSTEG", new Vector3(0, 40, 100), new Vector3(0, 40, 400));

			CarTrail trail = Kit.Add<CarTrail>("CarTrail");
			trail.LineColor = Color.yellow;
			trail.Vehicle = Kit.Object("Car").transform;
			// The car's trail uses the same three points as RouteRoad.
			Points(trail.transform, new Vector3(0, 0, 100), new Vector3(40, 0, 250), new Vector3(0, 0, 400));
			DevTools.AddToVRRace(progression);
		}

		/// A route: its points and its time table (start at 0 min, at the finish after the drive time).
		static PathProgression Route(string name, int minutes, params Vector3[] points)
		{
			PathProgression route = Kit.Add<PathProgression>(name);
			// For example, RouteGBT gets progress 0 at minute 0 and progress 1 at minute 22.
			route.ProgressTimes = new[] { new PathProgressTime { Mins = 0, Progress = 0f }, new PathProgressTime { Mins = minutes, Progress = 1f } };
			Points(route.transform, points);
			return route;
		}

		/// PoiTransform children at the points, in order.
		public static void Points(Transform parent, params Vector3[] points)
		{
			// Children are named Point0, Point1 and so on. Setting world positions after parenting
			// keeps the given coordinates wherever the parent is.
			for (int i = 0; i < points.Length; i++)
			{
				Kit.Add<PoiTransform>("Point" + i, parent).transform.position = points[i];
			}
		}

		static T Table<T>(PoiMarkerBase marker, VRPathProgressionDirector progression) where T : PoiInformationPanelTable
		{
			T table = VRTutorialScene.Panel<T>(marker);
			table.progressionDirector = progression;
			// This is the same array object as progression.Paths, not a copy.
			table.pathProgressions = progression.Paths;
			return table;
		}

		/// A row per route: its progress bar and its drive time.
		static void Rows(PoiInformationPanelTable table, Transform parent)
		{
			// Four is the number of routes in Build; these arrays and the loop below must change
			// with it.
			table.tracktimeTexts = new Text[4];
			table.trackProgressBars = new Slider[4];
			for (int i = 0; i < 4; i++)
			{
				// Rows are named Track1 to Track4 and use keys ending _1 to _4, while the array
				// indices run 0 to 3.
				Transform row = Kit.UI("Track" + (i + 1), parent).transform;
				Kit.Text("Name", row, "RACE_TRACK_TIME_NAME_" + (i + 1));
				table.trackProgressBars[i] = Kit.UI("Progress", row, typeof(Slider)).GetComponent<Slider>();
				table.tracktimeTexts[i] = Kit.Text("Time", row);
			}
		}

		/// A zeppelin: a 3D ring marker on a path that waits to be played.
		static PoiMarkerRing3D Zeppelin(string name, string poiId, Vector3 from, Vector3 to)
		{
			// The marker starts at from, and its one waypoint is to. It takes 60 seconds on the
			// path, linear, and waits to be played.
			PoiMarkerRing3D zeppelin = VRTutorialScene.Marker<PoiMarkerRing3D>(name, from, poiId, PoiType.Attraction);
			VRTutorialScene.TextPanel(zeppelin);
			DOTweenPath path = zeppelin.gameObject.AddComponent<DOTweenPath>();
			path.wps = new List<Vector3> { to };
			path.duration = 60f;
			path.easeType = Ease.Linear;
			path.autoPlay = false;
			return zeppelin;
		}
	}
}
