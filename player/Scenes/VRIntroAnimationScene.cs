/*
 * Builds the hub background. A director gets a music source and three DOTween paths, and a camera
 * tagged MainCamera looks at a moving target. The intro path descends from high above to (0, 120,
 * -150), which is where the loop path starts and ends. The look target goes out to x 20 and back.
 * Path sets each path's start, waypoints, duration, loop count, autoplay and linear easing.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	/// The hub's background: the director flies the camera along the intro path and cross-fades into the loop.
	[Scene("VRIntroAnimation")]
	public static class VRIntroAnimationScene
	{
		public static void Build()
		{
			DirectorIntroAnim director = Kit.Add<DirectorIntroAnim>("IntroDirector");
			AudioSource audio = director.gameObject.AddComponent<AudioSource>();
			audio.playOnAwake = false;
			audio.clip = new AudioClip { name = "intro_music", length = 60f };
			// An empty array, so the director has nothing to disable.
			director.itemsToDisable = new GameObject[0];
			// Loops 1 with autoPlay plays the intro once. The other two paths use loops -1, which
			// DOTween repeats without end, and autoPlay false, so they wait to be played.
			director.introPath = Path("IntroPositionSource", new Vector3(0, 400, -900), 12f, 1, true, new Vector3(0, 250, -500), new Vector3(0, 120, -150));
			director.loopPath = Path("LoopPositionSource", new Vector3(0, 120, -150), 30f, -1, false, new Vector3(150, 120, 0), new Vector3(0, 120, 150), new Vector3(-150, 120, 0), new Vector3(0, 120, -150));
			director.targetPath = Path("LookTarget", Vector3.zero, 30f, -1, false, new Vector3(20, 0, 0), Vector3.zero);
			director.introPositionSource = director.introPath.transform;
			director.loopPositionSource = director.loopPath.transform;

			GameObject cam = Kit.Object("IntroCamera", null, typeof(Camera));
			cam.tag = "MainCamera";
			cam.AddComponent<IntroLoopCameraLookat>().looktarget = director.targetPath.transform;
			director.cameraTransform = cam.transform;
		}

		/// <summary>
		/// The object is moved to start before the path is added, so the waypoints are walked from
		/// that position.
		/// </summary>
		static DOTweenPath Path(string name, Vector3 start, float duration, int loops, bool autoPlay, params Vector3[] waypoints)
		{
			GameObject g = Kit.Object(name);
			g.transform.position = start;
			DOTweenPath path = g.AddComponent<DOTweenPath>();
			path.wps = new List<Vector3>(waypoints);
			path.duration = duration;
			path.loops = loops;
			path.autoPlay = autoPlay;
			path.easeType = Ease.Linear;
			return path;
		}
	}
}
