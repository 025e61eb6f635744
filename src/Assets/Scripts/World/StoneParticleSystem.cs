/*
 * Pools and places short-lived particle effects for wall and stone events. StoneParticleSystem
 * builds four pools in Start, and each public Emit variant picks a pool, a position and a z offset
 * before handing off to Emit. Emit lends an object, places it, turns it to face the given
 * direction and starts its timer. StoneParticle counts down its particle system's start lifetime
 * and returns itself to its pool when that time is up.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleSystem))]
public class StoneParticle : PoolObject
{
	/// <summary>
	/// Created on the first Emit with the particle system's start lifetime; later Emits reset and
	/// restart this same timer.
	/// </summary>
	protected CountdownTimer _timer;
	protected ParticleSystem _particleSystem;

	public ParticleSystem ParticleSystem { 
		get {
			if (_particleSystem == null) {
				_particleSystem = GetComponent<ParticleSystem>();
			}
			return _particleSystem;
		}
	}

	public void Emit(int count)
	{
		if (_timer == null) {
			_timer = new CountdownTimer(ParticleSystem.startLifetime);
		} else {
			_timer.Reset(false);
		}
		_timer.Start(false);
	}

	public void Update()
	{
		// Only a running timer is advanced, so a particle that was never emitted is never
		// returned; on reaching Finished it hands itself back to its pool.
		if (_timer != null && _timer.State == CountdownTimer.TimerState.Running) {
			_timer.Run(Time.deltaTime);

			if (_timer.State == CountdownTimer.TimerState.Finished) {
				TakeMeBack();
			}
		}
	}
}

public class StoneParticleSystem : MonoBehaviour 
{
	/// <summary>
	/// Prewarm count for the dust and stone pools; the two wall-effect pools are prewarmed with one
	/// object each.
	/// </summary>
	public int maxParticleSystems = 10;

	/// <summary>
	/// Half-width of the square on x and y in which EmitNoStoneRemove scatters its effect.
	/// </summary>
	public float maxDistanceToCenter = 3f;

	public StoneParticle stoneParticlePrefab;
	public StoneParticle singleDustParticlePrefab;
	public StoneParticle dustWallParticlePrefab;
	public StoneParticle explosionWallParticlePrefab;
	
	protected Pool _dustPool;
	protected Pool _stoneParticlePool;
	protected Pool _explosionWallPool;
	protected Pool _dustWallPool;
	protected Transform _transform;

	public Transform Transform {
		get {
			if (_transform == null) {
				_transform = GetComponent<Transform>();
			}
			return _transform;
		}
	}

	public void Start()
	{
		_dustPool = new Pool(singleDustParticlePrefab, Transform);
		_dustPool.PrewarmPool(maxParticleSystems);

		_stoneParticlePool = new Pool(stoneParticlePrefab, Transform);
		_stoneParticlePool.PrewarmPool(maxParticleSystems);

		_explosionWallPool = new Pool(explosionWallParticlePrefab, Transform);
		_explosionWallPool.PrewarmPool(1);

		_dustWallPool = new Pool(dustWallParticlePrefab, Transform);
		_dustWallPool.PrewarmPool(1);
	}

	public void EmitExplosion(Vector3 position, int amount)
	{
		Emit (position, -1.5f, new Vector3(0f, 0f, -1f), 1, _explosionWallPool);
	}

	public void EmitWholeFront(Vector3 position, int amount)
	{
		// Fewer than five stones get the single dust puff; five or more use the wall-sized dust
		// effect.
		if (amount < 5) {
			Emit(position, -1f, new Vector3(0f, 0f, -1f), 1, _dustPool);
		} else {
			Emit(position, -1f, new Vector3(0f, 0f, -1f), 1, _dustWallPool);
		}
	}

	public void EmitNoStoneRemove(Vector3 wallPosition)
	{
		// Only z survives from the wall position: with maxDistanceToCenter 3 and Random.value
		// 0.25, x = -3 + 0.25 * 6 = -1.5, so each axis lands in [-3, 3].
		wallPosition.x = -maxDistanceToCenter + Random.value * 2f * maxDistanceToCenter;
		wallPosition.y = -maxDistanceToCenter + Random.value * 2f * maxDistanceToCenter;
		Emit(wallPosition, 0f, new Vector3(0f, 0f, -1f), 1, _stoneParticlePool);
		Emit (wallPosition, -1f, new Vector3(0f, 0f, -1f), 1, _dustPool);

		AudioManager.Instance.PlayGravelSound();
	}
	
	public void EmitGroup(StoneGroup group)
	{
		Emit(group.GlobalCenter, -1.5f, new Vector3(0f, 0f, -1f), group.StoneCount, _dustPool);
	}
	
	public void EmitSingle(Stone stone)
	{
		Emit (stone.GlobalCenter, -1.5f, new Vector3(0f, 0f, -1f), 1, _dustPool);
	}

	public void Emit(Vector3 position, float zOffset, Vector3 direction, int count, Pool pool)
	{
		// If the pool gives null or an object that isn't a StoneParticle, the as-cast yields null
		// and nothing is shown.
		StoneParticle stoneParticle = pool.LendPoolObject(true, false) as StoneParticle;
		
		if (stoneParticle != null)
		{
			// position is a value copy, so this shift leaves the caller's vector unchanged.
			position.z += zOffset;
			
			stoneParticle.Transform.position = position;
			// Looking at position + direction points the object's forward axis along direction;
			// all callers here pass (0, 0, -1).
			stoneParticle.Transform.LookAt(position + direction);
			stoneParticle.Emit(count);
		}
	}
}
