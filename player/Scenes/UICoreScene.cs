/*
 * Builds the app-wide managers under one root object that carries ScenePersistObject: the game
 * manager, the panel manager with a vignette image on its own canvas, and the audio manager. Build
 * fills the audio manager with a looping background source, named clips and two pools; Clip makes
 * each clip from a name and a length, and Pool makes a pool together with its own player prefab.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
	/// The managers that live through the whole app: GameManager, PanelManager with its vignette, AudioManager.
	[Scene("UICore")]
	public static class UICoreScene
	{
		public static void Build()
		{
			// Every manager below is parented to this root, so they sit in one hierarchy under the
			// root's ScenePersistObject.
			GameObject root = Kit.Object("UICore", null, typeof(ScenePersistObject));
			Kit.Add<GameManager>("GameManager", root.transform);

			Canvas canvas = Kit.Canvas("VignetteCanvas");
			// SetParent with false keeps the canvas's local position, rotation and scale instead
			// of adjusting them to hold its world placement.
			canvas.transform.SetParent(root.transform, false);
			// Order 10 draws this canvas over canvases with a lower sorting order.
			canvas.sortingOrder = 10;
			Image vignetteImage = Kit.Image("Vignette", canvas.transform);
			// Alpha 0 makes the vignette start fully transparent.
			vignetteImage.color = new Color(0, 0, 0, 0);
			PanelManager panels = Kit.Add<PanelManager>("PanelManager", root.transform);
			panels.InitalPanelName = "MainMenu";
			panels.vignette = vignetteImage.gameObject.AddComponent<Vignette>();

			AudioManager audio = Kit.Add<AudioManager>("AudioManager", root.transform);
			audio.BackgroundSound = Kit.Add<AudioSource>("BackgroundSound", audio.transform);
			audio.BackgroundSound.loop = true;
			audio.BackgroundSound.clip = Clip("background_noise", 30f);
			// The same clip object is held both by the source and by backgroundNoise.
			audio.backgroundNoise = audio.BackgroundSound.clip;
			audio.toolSounds = new[] { Clip("tool_pick", 0.4f), Clip("tool_drill", 0.8f), Clip("tool_explosive", 1.5f), Clip("tool_tbm", 2f) };
			audio.stoneSound = Clip("stone", 0.5f);
			audio.crystalDropSound = Clip("crystal_drop", 0.6f);
			audio.crystalBounceSound = Clip("crystal_bounce", 0.3f);
			audio.crystalTakeSound = Clip("crystal_take", 0.8f);
			audio.crystalTapSound = Clip("crystal_tap", 0.3f);
			audio.crystalDestroySound = Clip("crystal_destroy", 1f);
			audio.gravelSound = Clip("gravel", 1f);
			audio.buySound = Clip("buy", 0.5f);
			// The two pools differ only in name and size: 32 players for audioPool, 8 for
			// stoneAudioPool.
			audio.audioPool = Pool("AudioPool", audio.transform, 32);
			audio.stoneAudioPool = Pool("StoneAudioPool", audio.transform, 8);
		}

		/// A blank placeholder clip of the given length.
		static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

		/// <summary>
		/// Each call builds a separate AudioPlayer prefab. playOnAwake is off so that a player
		/// taken from the pool stays silent until it is started.
		/// </summary>
		static AudioPool Pool(string name, Transform parent, int size)
		{
			AudioPool pool = Kit.Add<AudioPool>(name, parent);
			pool.maxAudioPlayers = size;
			GameObject prefab = Engine.Prefab("AudioPlayer");
			AutoDestroyClip player = prefab.AddComponent<AutoDestroyClip>();
			player.audioSource = prefab.AddComponent<AudioSource>();
			player.audioSource.playOnAwake = false;
			pool.audioPlayerPrefab = player;
			return pool;
		}
	}
}
