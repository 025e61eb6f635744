using System;
using UnityEngine;

namespace Player
{
	/// The tunnel: TunnelManager with its camera, crystal, the two wall managers (lining segments and
	/// stone face), the stone particles and the tool and game-end effects.
	[Scene("GameVisualization")]
	public static class GameVisualizationScene
	{
		public static void Build()
		{
			// the scene's fog: the ten final taps thin it out by BeforeBreakDensitySteps (0.0025) each, down to none
			RenderSettings.fogDensity = 0.025f;
			TunnelManager tunnel = Kit.Add<TunnelManager>("TunnelManager");
			Transform t = tunnel.transform;

			tunnel.gameCamera = Kit.Add<GameCamera>("GameCamera", t);
			Camera camera = Kit.Add<Camera>("Camera", tunnel.gameCamera.transform);
			camera.tag = "MainCamera";
			tunnel.gameCamera.gameCamera = camera;
			Kit.Add<Light>("Light", camera.transform);
			tunnel.gameCamera.idleAnimationStub = Kit.Object("IdleAnimationStub", tunnel.gameCamera.transform).transform;
			// flies with the camera at the end: it sets off the firework it passes through
			tunnel.gameCamera.gameEndTrigger = Kit.Object("GameEndTrigger", camera.transform, typeof(SphereCollider), typeof(Rigidbody));
			tunnel.gameCamera.gameEndTrigger.GetComponent<Rigidbody>().isKinematic = true;

			tunnel.endPivot = Kit.Object("EndPivot", t).transform;
			tunnel.tunnelCap = Kit.Object("TunnelCap", tunnel.endPivot);
			tunnel.tunnelColliders = Kit.Object("TunnelColliders", t).transform;
			tunnel.crystal = Crystal(t, camera);

			tunnel.segmentManager = Walls<SegmentWall>("SegmentManager", t, 2f, SegmentStones());
			tunnel.stoneWallManager = Walls<StoneWall>("StoneWallManager", t, 1f, FaceStones());
			tunnel.stoneParticleSystem = Particles(t);

			tunnel.gameEndEffects = Kit.Add<GameEndEffects>("GameEndEffects", tunnel.endPivot);
			tunnel.gameEndEffects.Camera = camera;
			// the camera's flight ends beyond the broken face; on the way out, past the lining, it passes the firework's trigger
			tunnel.gameEndEffects.CameraEndPoint = Kit.Object("CameraEndPoint", tunnel.endPivot).transform;
			tunnel.gameEndEffects.CameraEndPoint.localPosition = new Vector3(0f, 0f, 20f);
			tunnel.gameEndEffects.EndMusic = new AudioClip { name = "end_music", length = 10f };
			BoxCollider fireworkArea = Kit.Object("Firework", tunnel.gameEndEffects.transform).AddComponent<BoxCollider>();
			fireworkArea.transform.localPosition = new Vector3(0f, 0f, 8f);
			fireworkArea.isTrigger = true;
			fireworkArea.size = new Vector3(10f, 10f, 1f);
			FireworkTrigger firework = fireworkArea.gameObject.AddComponent<FireworkTrigger>();
			firework.ClipOnStart = new AudioClip { name = "firework_start", length = 2f };
			FireworkSound rocket = Kit.Add<FireworkSound>("Rocket", firework.transform);
			rocket.OnDeathSound = new AudioClip { name = "firework_bang", length = 1f };
			rocket.ParticleSystem.emissionRate = 5f;
			rocket.ParticleSystem.startLifetime = 1.5f;

			PickelVisualEffect pickel = Kit.Add<PickelVisualEffect>("PickelVisualEffect", tunnel.endPivot);
			pickel.gameCamera = camera;
			pickel.pickelTransform = Kit.Object("Pickel", pickel.transform).transform;
			pickel.pickelParticleSystem = pickel.pickelTransform.gameObject.AddComponent<ParticleSystem>();
			pickel.pickelLineRenderer = pickel.gameObject.AddComponent<LineRenderer>();
			tunnel.pickelEffect = pickel;

			TBMVisualEffect tbm = Kit.Add<TBMVisualEffect>("TBMVisualEffect", tunnel.endPivot);
			tbm.particleSystems = new ParticleSystem[4];
			tbm.trailRenderers = new TrailRenderer[4];
			for (int i = 0; i < 4; i++)
			{
				GameObject cutter = Kit.Object("Cutter" + i, tbm.transform, typeof(ParticleSystem), typeof(TrailRenderer));
				tbm.particleSystems[i] = cutter.GetComponent<ParticleSystem>();
				tbm.trailRenderers[i] = cutter.GetComponent<TrailRenderer>();
			}
		}

		static Crystal Crystal(Transform parent, Camera camera)
		{
			Crystal crystal = Kit.Object("Crystal", parent, typeof(Rigidbody), typeof(SphereCollider)).AddComponent<Crystal>();
			crystal.gameCamera = camera;
			crystal.hoveringPosition = Kit.Object("HoveringPosition", camera.transform).transform;
			crystal.hoveringPosition.localPosition = new Vector3(0f, 1f, 4f);
			crystal.mesh = Kit.Object("Mesh", crystal.transform, typeof(MeshRenderer)).transform;
			Material material = new Material(Shader.Find("Standard")) { name = "Crystal" };
			material.SetFloat("_Emission", 1f);
			crystal.mesh.GetComponent<MeshRenderer>().sharedMaterial = material;
			crystal.sparks = Kit.Object("Sparks", crystal.transform, typeof(ParticleSystem)).GetComponent<ParticleSystem>();
			return crystal;
		}

		/// A wall manager whose wall prefab holds a stone (a mesh in wall space) at each place, set up by the
		/// wall's own editor menus: "Find and Setup Stones in Child Transforms", then "Setup Stones and Groups";
		/// one wall placed in the scene is linked for the pool to adopt.
		static WallManager Walls<T>(string name, Transform parent, float thickness, Vector3[] stones) where T : GenericWall
		{
			WallManager manager = Kit.Add<WallManager>(name, parent);
			manager.wallThickness = thickness;
			manager.wallOffset = -(manager.visibleCount - 1) * thickness;
			manager.prewarmCount = 3;
			GameObject prefab = Engine.Prefab(typeof(T).Name, typeof(T));
			for (int i = 0; i < stones.Length; i++)
			{
				Mesh mesh = new Mesh { name = "stone" + i };
				Vector3 c = stones[i];
				float s = c.z;
				c.z = 0f;
				mesh.vertices = new[] { c - new Vector3(s, s, s) / 2f, c + new Vector3(s, s, s) / 2f };
				mesh.RecalculateBounds();
				Kit.Object("Stone" + i, prefab.transform, typeof(MeshFilter)).GetComponent<MeshFilter>().sharedMesh = mesh;
			}
			T wall = prefab.GetComponent<T>();
			wall.FindSetupStone();
			wall.StoneAndGroupSetup();
			manager.prefabLink = wall;
			GenericWall placed = (GenericWall)UnityEngine.Object.Instantiate(wall, manager.transform);
			placed.name = prefab.name;
			manager.wallLinks = new[] { placed };
			return manager;
		}

		/// The stone face: a centre stone and two rings (x, y and the stone's size in z).
		static Vector3[] FaceStones()
		{
			Vector3[] v = new Vector3[19];
			v[0] = new Vector3(0f, 0f, 2f);
			for (int i = 0; i < 6; i++) v[1 + i] = Ring(1.6f, i * 60f, 2f);
			for (int i = 0; i < 12; i++) v[7 + i] = Ring(3.2f, i * 30f, 2f);
			return v;
		}

		/// The lining: one ring of segments along the tunnel's wall.
		static Vector3[] SegmentStones()
		{
			Vector3[] v = new Vector3[12];
			for (int i = 0; i < 12; i++) v[i] = Ring(4.2f, i * 30f, 1.2f);
			return v;
		}

		static Vector3 Ring(float radius, float degrees, float size)
		{
			float a = degrees * Mathf.Deg2Rad;
			return new Vector3(Mathf.Cos(a) * radius, Mathf.Sin(a) * radius, size);
		}

		static StoneParticleSystem Particles(Transform parent)
		{
			StoneParticleSystem particles = Kit.Add<StoneParticleSystem>("StoneParticleSystem", parent);
			particles.stoneParticlePrefab = Particle("StoneParticle", 1.5f);
			particles.singleDustParticlePrefab = Particle("SingleDustParticle", 2f);
			particles.dustWallParticlePrefab = Particle("DustWallParticle", 3f);
			particles.explosionWallParticlePrefab = Particle("ExplosionWallParticle", 3f);
			return particles;
		}

		static StoneParticle Particle(string name, float lifetime)
		{
			GameObject prefab = Engine.Prefab(name, typeof(ParticleSystem), typeof(StoneParticle));
			prefab.GetComponent<ParticleSystem>().startLifetime = lifetime;
			return prefab.GetComponent<StoneParticle>();
		}
	}
}
